/*
 * Drives a row of page dots and previous/next arrows for a scroll bar whose value runs from 0 to
 * 1. InitPoint must be called with the page count before use: it computes the dot spacing and
 * scroll step, hooks the arrow clicks, builds dots when there is more than one page and starts
 * polling. The field num is the current page shared by the click handlers and the poll: clicks set
 * num and move the bar, and ChangePointValue moves the dot to match when the bar is dragged.
 * SetBtnState hides the arrow at each end of the bar.
 */
using UnityEngine;
using System.Collections;

public class FindSisterSelectPoint : MonoBehaviour {
	private GameObject[] point;
	public UIScrollBar m_UIScrollBar;//引擎组件，获取滑动条值
	private float offset;//每个点的平均偏移量
	private UIToggle[] m_UIToggle;
	private float oldScrollValue;//用于记录滑动条刚开始的位置变化
	private float moveOffset;//判断每个点开始偏移值
	public static FindSisterSelectPoint instance;
    public GameObject previous;
    public GameObject next;
    private int num;
    private string MyARPath;
    private float firstPoint_x;

    void Awake()
    {
        instance = this;
        m_UIScrollBar.value = 1;
    }

    public void InitPoint(int pointNum, string path)
    {
        MyARPath = path;
        point = new GameObject[pointNum];
        m_UIToggle = new UIToggle[pointNum];
        // Centers the dots on x = 0 with 45 units between them, e.g. 3 pages start at -45 and give
        // -45, 0 and 45.
        firstPoint_x = (point.Length - 1) * -22.5f ;
        // Scroll value per page; for 3 pages it is 0.5, so pages 0 to 2 map to 0, 0.5 and 1, and a
        // single page gives 0.
        offset = point.Length > 1 ? 1f / (point.Length - 1) : 0;
        // Width of the bar range each dot covers in ChangePointValue, e.g. one third for 3 pages.
        moveOffset = 1f / (point.Length);
        oldScrollValue = m_UIScrollBar.value;
        UIEventListener.Get(previous).onClick = ClickPrevious;
        UIEventListener.Get(next).onClick = ClickNext;
        if (pointNum > 1)
        {
            LoadPointRes();
            // Polls the bar every half second after a 2 second delay, only when there are dots to
            // update.
            InvokeRepeating("ChangePointValue", 2, 0.5f);
        }
        // SetBtnState runs once by hand at 0.001 before the listener is attached, then the bar is
        // moved to 0 and redrawn, which leaves previous hidden and next shown.
        m_UIScrollBar.value = 0.001f;
        SetBtnState();
        m_UIScrollBar.onChange.Add(new EventDelegate(SetBtnState));
        m_UIScrollBar.value = 0;
        m_UIScrollBar.ForceUpdate();
    }

    /// <summary>
    /// 改变圆点值
    /// </summary>
    public void ChangePointValue()
    {
		// Acts only when the bar has moved since the last check; the click handlers update
		// oldScrollValue so their own moves are not handled twice.
		if (oldScrollValue != m_UIScrollBar.value) 
		{
			for (int i = 0; i < point.Length; i++) 
			{
				// Value v picks dot i when i/n <= v < (i+1)/n, and the last dot also takes v = 1;
				// e.g. 3 pages and v = 0.5 select dot 1.
				if (m_UIScrollBar.value >= (moveOffset * i)  && (m_UIScrollBar.value < (moveOffset * (i + 1)) || i == point.Length - 1)) 
				{
					m_UIToggle[i].value = true;
                    num = i;
				}
			}
			oldScrollValue = m_UIScrollBar.value;
		}
    }

    /// <summary>
    /// 点击圆点，切换不同封面
    /// </summary>
    /// <param name="button"></param>
    public void ClickPoint(GameObject button)
    {
        // Dot names are their indexes as set in LoadPointRes; any other name makes int.Parse
        // throw.
        num = int.Parse(button.name);
        m_UIScrollBar.value = num * offset;
    }

    /// <summary>
    /// 点击箭头，切换不同封面
    /// </summary>
    /// <param name="button"></param>
    private void ClickPrevious(GameObject button)
    {
        // Wraps from the first page to the last; ClickNext wraps the other way.
        if (num == 0)
        {
            num = point.Length - 1;
        }
        else
        {
            num--;
        }
        if (m_UIToggle[num] != null) m_UIToggle[num].value = true;//只有一个点时没有加载圆点
        m_UIScrollBar.value = num * offset;
        oldScrollValue = m_UIScrollBar.value;
    }

    /// <summary>
    /// 点击箭头，切换不同封面
    /// </summary>
    /// <param name="button"></param>
    private void ClickNext(GameObject button)
    {
        if (num == (point.Length - 1))
        {
            num = 0;
        }
        else
        {
            num++;
        }
        if (m_UIToggle[num] != null) m_UIToggle[num].value = true;//只有一个点时没有加载圆点
        m_UIScrollBar.value = num * offset;
        oldScrollValue = m_UIScrollBar.value;
    }


    /// <summary>
    ////设置左右按钮开启状态
    /// </summary>
    private void SetBtnState()
    {
        // Inside (0.05, 0.95) neither branch runs and both arrows keep their last state; at each
        // end an arrow is changed only when it is in the other state.
        if (m_UIScrollBar.value >= 0.95f)
        {
            if (next.GetComponent<BoxCollider>().enabled == true)
            {
                next.GetComponent<BoxCollider>().enabled = false;
                next.GetComponent<UISprite>().alpha = 0;
            }
            if (previous.GetComponent<BoxCollider>().enabled == false)
            {
                previous.GetComponent<BoxCollider>().enabled = true;
                previous.GetComponent<UISprite>().alpha = 1;
            }
        }
        if (m_UIScrollBar.value <= 0.05f)
        {
            if (previous.GetComponent<BoxCollider>().enabled == true)
            {
                previous.GetComponent<BoxCollider>().enabled = false;
                previous.GetComponent<UISprite>().alpha = 0;
            }
            if (next.GetComponent<BoxCollider>().enabled == false)
            {
                next.GetComponent<BoxCollider>().enabled = true;
                next.GetComponent<UISprite>().alpha = 1;
            }
        }
    }

    //加载圆点资源
    private void LoadPointRes()
    {
        for (int i = 0; i < point.Length; i++)
        {
            point[i] = Instantiate(Resources.Load<GameObject>("Point"));
            point[i].transform.parent = gameObject.transform;
            point[i].transform.localScale = Vector3.one;
            point[i].name = i.ToString();
            point[i].transform.localPosition = new Vector3(firstPoint_x, 0, 0);
            firstPoint_x += 45;
            UIEventListener.Get(point[i]).onClick = ClickPoint;
            m_UIToggle[i] = point[i].GetComponent<UIToggle>();
            // All dots share one UIToggle group, so turning one on turns the others off.
            m_UIToggle[i].group = 4;
        }
    }

    //从资源包加载圆点
    IEnumerator LoadPoint()
    {
        WWW www = new WWW(MyARPath);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("www.error :" + www.error);
        }
        if (www.isDone)
        {
            AssetBundle bundle = www.assetBundle;
            for (int i = 0; i < point.Length; i++)
            {
                point[i] = Instantiate(bundle.LoadAsset("Point")) as GameObject;
                point[i].transform.parent = gameObject.transform;
                point[i].transform.localScale = Vector3.one;
                point[i].name = i.ToString();
                point[i].transform.localPosition = new Vector3(firstPoint_x, 0, 0);
                firstPoint_x += 45;
                UIEventListener.Get(point[i]).onClick = ClickPoint;
                m_UIToggle[i] = point[i].GetComponent<UIToggle>();
                m_UIToggle[i].group = 4;
            }
            // Unload(false) frees the bundle but keeps the dots already instantiated from it.
            bundle.Unload(false);
        }
    }
}
