/*
 * Launches pooled answer-icon boxes that fly from a random start point to a random end point,
 * alternating between a left pose group and a right pose group on each launch. m_Start finds the
 * anchors, builds the pose lists and a "Tran" container, then registers the event handlers. FaShe
 * takes a box from the pool res, or creates one when the pool is empty, and tracks it in resActive
 * until AddRes or ClearObjs returns it to the pool. While the auto-answer prop runs, FaShe and
 * PlayAutoEff dispatch "AutoAnsEff" for boxes whose icon name is in the current question's "Anss"
 * list, and AutoAnsEff attaches an "eff_auto" marker effect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnsFactoryBehavior : UIBase
{
    /// <summary>
    /// "CubePoint" scene object: its children "11" and "12" hold the left and right pose groups,
    /// and SetZero moves its parent.
    /// </summary>
    protected Transform Point;

    /// <summary>
    /// Child "CanvasPoint" of the main camera; SetZero copies its position and rotation onto Point.
    /// </summary>
    protected Transform AnsPoint;

    protected List<Transform> LeftStartPoses;

    protected List<Transform> RightStartPoses;

    protected List<Transform> LeftEndPoses;

    protected List<Transform> RightEndPoses;

    /// <summary>
    /// Inactive boxes waiting for reuse; FaShe takes from index 0.
    /// </summary>
    private List<GameObject> res = new List<GameObject>();

    /// <summary>
    /// Boxes currently launched; ClearObjs and PlayAutoEff walk this list.
    /// </summary>
    private List<GameObject> resActive = new List<GameObject>();

    /// <summary>
    /// Must hold at least one controller, because each launch indexes it with Random.Range(0,
    /// Anims.Length).
    /// </summary>
    public RuntimeAnimatorController[] Anims;

    protected Transform Tran;

    protected GameFacade GSM;

    /// <summary>
    /// Flipped on every launch, so launches alternate sides, starting on the left.
    /// </summary>
    protected bool IsLeft = true;

    /// <summary>
    /// Init needs Point and AnsPoint already found, and the closing SetZero(null) aligns the
    /// launcher once before any event arrives.
    /// </summary>
    public override void m_Start()
    {
        AnsPoint = Camera.main.transform.FindChild("CanvasPoint");
        Point = GameObject.Find("CubePoint").transform;
        GSM = GameFacade.Instance;
        Init();
        GSM.registerEvent("ADDRES", AddRes);
        GSM.registerEvent("FasheIcon", FaShe);
        GSM.registerEvent("UpdateFashePosition", SetZero);
        GSM.registerEvent("ClearAnsIcons", ClearObjs);
        GSM.registerEvent("AutoAnsQD", PlayAutoEff);
        GSM.registerEvent("AutoAnsEff", AutoAnsEff);
        SetZero(null);
    }

    /// <summary>
    /// The data must be an AnsUIbaseData; it is handed to the box's Play call.
    /// </summary>
    protected virtual void FaShe(object data)
    {
        var idata = (AnsUIbaseData) data;
        GameObject go;
        otherAnsUIbehavior uiBehavior;
        if (res.Count == 0)
        {
            go = Instantiate(Resources.Load<GameObject>("box"));
            uiBehavior = go.AddComponent<otherAnsUIbehavior>();
            // Parenting to Tran makes boxes follow Point when SetZero moves it.
            go.transform.parent = Tran;
            go.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            go = res[0];
            res.Remove(go);
            go.SetActive(true);
            uiBehavior = go.GetComponent<otherAnsUIbehavior>();
        }

        // The Contains check keeps a box from appearing twice in resActive.
        if (!resActive.Contains(go)) resActive.Add(go);

        Transform startPoint, endPoint;
        if (IsLeft)
        {
            // The integer Random.Range excludes its maximum, so with 3 children the index is 0, 1
            // or 2; each pose list must be non-empty.
            startPoint = LeftStartPoses[Random.Range(0, LeftStartPoses.Count)];
            endPoint = LeftEndPoses[Random.Range(0, LeftEndPoses.Count)];
            IsLeft = false;
        }
        else
        {
            startPoint = RightStartPoses[Random.Range(0, RightStartPoses.Count)];
            endPoint = RightEndPoses[Random.Range(0, RightEndPoses.Count)];
            IsLeft = true;
        }

        go.transform.rotation = startPoint.rotation;
        uiBehavior.StartPos = startPoint.position;
        uiBehavior.EndPos = endPoint.position;
        // The Animator is looked up once and cached on the box for later reuse.
        if (uiBehavior.Anim == null) uiBehavior.Anim = go.GetComponentInChildren<Animator>();
        uiBehavior.Anim.runtimeAnimatorController = Anims[Random.Range(0, Anims.Length)];
        uiBehavior.duration = GSM.IconFlyTimer;
        uiBehavior.Play(idata);
        // This marks the new box at once if its icon name is an answer to the current question.
        if (PropAutoAns.AutoAnsRun)
        {
            var qidSysId = GameFacade.Instance.GetCurrentqd();
            IData quesdata = (IData) GameFacade.Instance.GETTableData("QuestionT", qidSysId);
            var anss = (quesdata.GetValue("Anss") as System.Collections.ArrayList);
            var curidicon = uiBehavior.GetIconName();
            if (anss.Contains(curidicon))
            {
                GameFacade.Instance.dispatchEvent("AutoAnsEff", new object[] {go.transform.FindChild("yuanbox")});
            }
        }
    }

    /// <summary>
    /// Collects the children of "fashe" (start) and "zhongdian" (end) under "11" for the left side
    /// and under "12" for the right side, in hierarchy order. It then creates "Tran" at Point's
    /// origin with identity local rotation as the parent for all boxes.
    /// </summary>
    protected virtual void Init()
    {
        LeftStartPoses = new List<Transform>();
        LeftEndPoses = new List<Transform>();
        var leftStart = Point.Find("11").transform.FindChild("fashe");
        var leftEnd = Point.Find("11").transform.FindChild("zhongdian");
        for (int i = 0; i < leftStart.childCount; i++)
        {
            LeftStartPoses.Add(leftStart.GetChild(i));
        }

        for (int i = 0; i < leftEnd.childCount; i++)
        {
            LeftEndPoses.Add(leftEnd.GetChild(i));
        }

        RightStartPoses = new List<Transform>();
        RightEndPoses = new List<Transform>();
        var rightStart = Point.Find("12").transform.FindChild("fashe");
        var rightEnd = Point.Find("12").transform.FindChild("zhongdian");
        for (int i = 0; i < rightStart.childCount; i++)
        {
            RightStartPoses.Add(rightStart.GetChild(i));
        }

        for (int i = 0; i < rightEnd.childCount; i++)
        {
            RightEndPoses.Add(rightEnd.GetChild(i));
        }

        Tran = new GameObject("Tran").transform;
        Tran.parent = Point;
        Tran.localRotation = Quaternion.identity;
        Tran.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Moves Point's parent onto AnsPoint and copies AnsPoint's rotation. After 0.1 s it clears
    /// local x and y angles, keeping only z; for example, local (10, 30, 5) becomes (0, 0, 5).
    /// </summary>
    public void SetZero(object data)
    {
        Point.parent.position = AnsPoint.position;
        Point.rotation = AnsPoint.rotation;
        GlobalUIManager.Instance.StartIEMethod(0.1f, delegate
        {
            Point.localEulerAngles = new Vector3(0, 0, Point.localEulerAngles.z);
        });
    }

    /// <summary>
    /// Returns a box to the pool; the Contains check means a box already pooled is neither added
    /// again nor deactivated again.
    /// </summary>
    private void AddRes(object data)
    {
        var go = (GameObject) data;
        if (resActive.Contains(go)) resActive.Remove(go);
        if (!res.Contains(go))
        {
            res.Add(go);
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Iterates a copy because entries are removed from resActive inside the loop; boxes already in
    /// res are skipped and stay in resActive.
    /// </summary>
    private void ClearObjs(object data)
    {
        var objs = resActive.ToArray();
        for (int i = 0; i < objs.Length; i++)
        {
            if (!res.Contains(objs[i]))
            {
                res.Add(objs[i]);
                resActive.Remove(objs[i]);
                objs[i].GetComponent<AnsUIBaseBehavior>().Dispose();
            }
        }
    }

    //自动答题道具：在答案方块上放置标记特效
    private void AutoAnsEff(object data)
    {
        var eff = Instantiate(Resources.Load<GameObject>("AnsEffect/eff_auto"));
        // The fixed name lets PlayAutoEff find the effect with FindChild("eff_auto") and skip that
        // box.
        eff.name = "eff_auto";
        // Passing false keeps the prefab's local position, rotation and scale under the new
        // parent.
        eff.transform.SetParent((Transform) data, false);
    }

    /// <summary>
    /// The data is a question sys id string; boxes that already carry "eff_auto" are skipped, so
    /// repeated events don't stack markers.
    /// </summary>
    private void PlayAutoEff(object data)
    {
        var qidSysId = (string) data;
        IData quesdata = (IData) GameFacade.Instance.GETTableData("QuestionT", qidSysId);
        var anss = (quesdata.GetValue("Anss") as System.Collections.ArrayList);
        for (int i = 0; i < resActive.Count; i++)
        {
            var uiBehavior = resActive[i].GetComponent<otherAnsUIbehavior>();
            var eff = resActive[i].transform.FindChild("yuanbox").FindChild("eff_auto");
            if (eff != null) continue;
            var curidicon = uiBehavior.GetIconName();
            if (anss.Contains(curidicon))
            {
                GameFacade.Instance.dispatchEvent("AutoAnsEff", new object[] {resActive[i].transform.FindChild("yuanbox")});
            }
        }
    }
}
