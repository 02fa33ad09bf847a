/*
 * Drives one item in the level list. Property setters store a value and also write it into the
 * item's UI text. IsActive switches the item's Toggle and its locked and unlocked visuals,
 * CheckActive derives that state from the player's grade, and a Toggle listener records the chosen
 * level index on FindSisterManager. LevelInit must run once to hook that listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUI : MonoBehaviour
{
#region 参数
    #region public
    /// <summary>
    /// 设定的关卡预选状态的图片
    /// </summary>
    public GameObject _selectObj;
    /// <summary>
    /// 关卡名称
    /// </summary>
    public GameObject _nameShowTxt;
    /// <summary>
    /// 关卡等级
    /// </summary>
    public GameObject _gradeShowTxt;
    /// <summary>
    /// 激活等级显示物体
    /// </summary>
    public GameObject _activeGrade;
    /// <summary>
    /// 关卡激活状态显示物体
    /// </summary>
    public GameObject _activeShow;
    /// <summary>
    /// Serial number from the level table; a selection writes this value into
    /// FindSisterManager.levelindex.
    /// </summary>
    public int gradeIndex;
	#endregion
    #region private
    /// <summary>
    /// 难度等级
    /// </summary>
    int _gradeLevel; 
	/// <summary>
	/// 激活所需等级
	/// </summary>
	int _gradeActive;
    /// <summary>
    /// 关卡激活状态
    /// </summary>
    bool _IsActive;
    /// <summary>
    /// 关卡名称
    /// </summary>
    string _LevelName;
	#endregion

	#region Get/Set
	/// <summary>
	/// 难度等级
	/// </summary>
	public int gradeLevel{
		set{
			// The label is updated only when the object has a Text component, but the value is
			// stored either way.
			if (_gradeShowTxt.GetComponent<Text>())
				_gradeShowTxt.GetComponent<Text>().text = value.ToString();
            _gradeLevel = value;
        }
        get{
			return _gradeLevel;
		}
	}
	/// <summary>
	/// 激活所需等级
	/// </summary>
	public int gradeActive{
		set{
			// Writes the required grade into a child named ActiveGradeShow, only if that child
			// exists and has a Text component.
			if (_activeGrade.transform.FindChild("ActiveGradeShow") 
                && _activeGrade.transform.FindChild("ActiveGradeShow").GetComponent<Text>())
				_activeGrade.transform.FindChild("ActiveGradeShow").GetComponent<Text>().text = value.ToString();
			_gradeActive = value;
		}
		get{
			return _gradeActive;
		}
	}
    /// <summary>
    /// 激活状态
    /// </summary>
    public bool IsActive
    {
        set
        {
            // The UI changes only when the value actually changes and a Toggle exists. Because
            // _IsActive starts false, a first assignment of false leaves the item's visuals as
            // authored. When locked, the Toggle is disabled and only _activeGrade shows; when
            // unlocked, only _activeShow shows.
            if (_IsActive != value && gameObject.GetComponent<Toggle>())
            {
                gameObject.GetComponent<Toggle>().enabled = value;
                _activeGrade.SetActive(!value);
                _activeShow.SetActive(value);
            }
            _IsActive = value;

        }
        get
        {
            return _IsActive;
        }
    }
    /// <summary>
    /// 关卡名称
    /// </summary>
    public string LevelName
    {
        set
        {
            _LevelName = value;
            if (_nameShowTxt.GetComponent<Text>())
                _nameShowTxt.GetComponent<Text>().text = value;
        }
        get
        {
            return _LevelName;
        }
    }
	#endregion
	#endregion

    /// <summary>
    /// 关卡Item初始化
    /// </summary>
    public void LevelInit()
    {
        // Each call adds another listener, so it should run once per item.
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener(btnClick);
    }

	public void CheckActive(int usergrade){
		// The level unlocks when the required grade is at most the player's: required 3 with
		// player 5 gives true, and required 6 with player 5 gives false.
		IsActive = gradeActive <= usergrade;
	}
	///同级只可以选一个
	void btnClick(bool IsOn){
		// Locked items, and toggles being switched off, do not change the selection.
		if (IsActive && IsOn)
		{
			Debug.Log("-------选择这个关卡：" + gradeActive + "--------");
			FindSisterManager.Instance.levelindex = gradeIndex;
		}
    }

}
