/*
 * One entry in the level selection list. Each property setter stores its value and updates the
 * matching NGUI widget: background sprite, difficulty text, unlock text or title. IsActive swaps
 * which of the show and hide objects is visible. CheckActive unlocks the entry once the player's
 * grade reaches gradeActive. A first click selects the level in FindSisterManager and a second
 * click on the selected level loads 3-Game; a double click does both at once.
 */
using UnityEngine;

public class LevelNGUI : MonoBehaviour
{
    //_selectObj 能够相应点击事件的图表  
    //_nameShow 关卡名称  
    //_bgShow 机制背景  
    //difficulty 难度  
    //_activeGrade 解锁等级  
    //_showSprite 解锁显示的精灵  
    //_hideSprite 解锁隐藏的精灵  
    public GameObject _selectObj;
    public GameObject _nameShow;
    public GameObject _bgShow;
    public GameObject difficulty;
    public GameObject _activeGrade;
    public GameObject _activeShow;
    public GameObject _activeHide;
    private int _gradeIndex;
    private int _difficultyLevel;
    private int _gradeActive;
    private bool _IsActive;
    private string _Name;

    public int gradeIndex
    {
        get { return _gradeIndex; }
        set
        {
            // The widget is updated only when the component exists, but the value is stored either
            // way. For example, value 3 gives sprite youxizhuye_3.
            if (_bgShow.GetComponent<UISprite>())
                _bgShow.GetComponent<UISprite>().spriteName = "youxizhuye_" + value;
            _gradeIndex = value;
        }
    }
    public int difficultyLevel
    {
        get { return _difficultyLevel; }
        set
        {
            if (difficulty.GetComponent<UILabel>())
                difficulty.GetComponent<UILabel>().text = "难度 " + value;
            _difficultyLevel = value;
        }
    }
    public int gradeActive
    {
        get { return _gradeActive; }
        set
        {
            if (_activeGrade.GetComponent<UILabel>())
                _activeGrade.GetComponent<UILabel>().text = value + "级解锁";
            _gradeActive = value;
        }
    }
    /// <summary>  
    /// 是否解锁  
    /// </summary>  
    public bool IsActive
    {
        get { return _IsActive; }
        set
        {
            // After this setter exactly one of _activeShow and _activeHide is active.
            if (value)
            {
                _activeShow.SetActive(true);
                _activeHide.SetActive(false);
            }
            else
            {
                _activeShow.SetActive(false);
                _activeHide.SetActive(true);
            }
            _IsActive = value;

        }
    }
    public string Name
    {
        get { return _Name; }
        set
        {
            if (_nameShow.GetComponent<UILabel>())
                _nameShow.GetComponent<UILabel>().text = value;
            _Name = value;
        }
    }

    /// <summary>  
    /// 初始化  
    /// </summary>  
    public void LevelInit()
    {

        // Handlers are assigned rather than added, so calling LevelInit again replaces them
        // instead of stacking them.
        UIEventListener.Get(gameObject).onClick = btnClick;
        UIEventListener.Get(gameObject).onDoubleClick = doubleClick;
    }
    /// <summary>  
    /// 检查 isActive 关卡最大值xml gradeActive  
    /// </summary>  
    /// <param name="usergrade"></param>  
    public void CheckActive(int usergrade)
    {
        // Unlocked when gradeActive <= usergrade. For example, gradeActive 5 unlocks at usergrade
        // 5 but stays locked at 4. The select sprite is shown only on unlocked entries.
        IsActive = (gradeActive <= usergrade);
        _selectObj.GetComponent<UISprite>().enabled = IsActive;
    }
    void btnClick(GameObject Button)
    {

        // Locked entries ignore clicks and play no sound.
        if (IsActive)
        {
            if (FindSisterManager.Instance.levelindex != gradeIndex)
            {//点击后未选中过 点击后
                Debug.Log("-------选择这个关卡：" + gradeActive + "--------");
                FindSisterManager.Instance.levelindex = gradeIndex;
            }
            else {//已加载选中情况下  (此时选中 默认为选中情况下)
                MainFacade.Instance.LoadScene("3-Game");
            }
            // The sound plays both when a level is selected and when it is loaded.
            GetComponent<AudioSource>().Play();
        }
    }

    void doubleClick(GameObject Button)
    {
        if (IsActive)
        {
            FindSisterManager.Instance.levelindex = gradeIndex;
            MainFacade.Instance.LoadScene("3-Game");
        }
    }

    /// <summary>
    /// gradeIndex is set before gameObject.name is assigned, and the click handlers are hooked up
    /// last.
    /// </summary>
    public void Init(int gradeIndex, int difficultyLevel, int gradeActive, string Name)
    {
        this.gradeIndex = gradeIndex;
        this.difficultyLevel = difficultyLevel;
        this.gradeActive = gradeActive;
        this.Name = Name;
        gameObject.name = gradeIndex.ToString();
        LevelInit();
    }
}
