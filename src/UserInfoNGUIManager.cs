/*
 * Shows the player's name, coins, grade and experience with NGUI widgets. Init must supply the
 * facade before m_Start. m_Start registers the four display handlers as facade events and then
 * fills each widget once from the facade's current values.
 */
using UnityEngine;

public class UserInfoNGUIManager : UIBase
{
    public GameObject userName;
    public GameObject coins;
    public GameObject grade;
    public GameObject empirical;

    protected Facade GSM;

    public void Init(Facade _GSM)
    {
        GSM = _GSM;
    }

	public override void m_Start()
    {
        if (GSM == null)
        {
            Debug.LogError("Facade是空的，请运行Init(Facade _GSM)来赋值！");
            return;
        }
        GSM.registerEvent("ShowNameInfo", ShowNameInfo);
        GSM.registerEvent("ShowCoinsInfo", ShowCoinsInfo);
        GSM.registerEvent("ShowEmpiriticalInfo", ShowEmpiricalInfo);
        // Event names are used exactly as written here, including the ShoWGradeInfo spelling.
        GSM.registerEvent("ShoWGradeInfo", ShowGradeInfo);
        ShowNameInfo(GSM.GetName());
		ShowEmpiricalInfo(GSM.GetEmpirical());
		ShowGradeInfo (GSM.GetGrade ());
        ShowCoinsInfo(GSM.GetCoins());

    }

    protected virtual void ShowNameInfo(object data)
    {
        userName.GetComponent<UILabel>().text = data.ToString();
    }
    protected virtual void ShowCoinsInfo(object data)
    {
        coins.GetComponent<UILabel>().text = data.ToString();
    }
    protected virtual void ShowGradeInfo(object data)
    {
		// data must be a boxed int, or the cast throws.
		int _grade = (int)data;
		string gradestr = _grade.ToString ();
		// Integer division gives zero for 0 to 9, so single digits gain a leading zero: 5 shows
		// "05" and 12 shows "12".
		if (_grade / 10 == 0)
			gradestr = "0" + _grade.ToString ();
        grade.GetComponent<UILabel>().text = gradestr;
    }
    protected virtual void ShowEmpiricalInfo(object data)
    {
        // Ignores data and reads the value from the facade.
        empirical.GetComponent<UISlider>().value = GSM.GetEmpirical();
    }

    public override string NAME()
    {
        // MainUIManager matches this name to know which manager needs Init.
        return "UserInfoUIManager";
    }
    

}
