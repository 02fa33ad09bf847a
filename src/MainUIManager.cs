/*
 * Sets up the main menu with NGUI. The mode toggle mirrors FindSisterManager.ArOrJieNeng, two
 * buttons load the url and game scenes, and child UI managers are started. The guide is hidden,
 * with its first step shown to players who have not done it, and all UI colliders are switched off
 * and back on through GlobalUIManager.
 */
using UnityEngine;

public class MainUIManager : BaseUIManager
{
    public GameObject back;
    public GameObject SingleBtn;
    public GameObject Model;
    public GameObject urlObj;


    public override void m_Start()
    {

		Model.GetComponent<UIToggle> ().onChange.Add (new EventDelegate (ChangeState));
		// The toggle shows the inverse of ArOrJieNeng, and ChangeState stores the inverse back, so
		// the toggle is on when ArOrJieNeng is false.
		Model.GetComponent<UIToggle> ().Set (!FindSisterManager.Instance.ArOrJieNeng, true);
        urlObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
        {
            MainFacade.Instance.LoadScene("1-url");
        }));
		SingleBtn.GetComponent<UIButton> ().onClick.Add (new EventDelegate (delegate()
        {
			MainFacade.Instance.LoadScene("3-Game");
		}));
        if (UIManagers != null)
        {
            for (int i = 0; i < UIManagers.Length; i++)
            {
                // The user info manager needs its facade before m_Start; without it, m_Start logs
                // an error and returns.
                if (UIManagers[i].NAME() == "UserInfoUIManager")
                {
                    UserInfoNGUIManager userInfoUIMgr = (UserInfoNGUIManager)UIManagers[i];
                    userInfoUIMgr.Init(MainFacade.Instance);
                }

                UIManagers[i].m_Start();
            }
        }
		// The guide object starts hidden with its collider off, and ShowStep runs only while
		// IsGuide is false.
		GuideMgr.Instance.gameObject.GetComponent<BoxCollider> ().enabled = false;
		GuideMgr.Instance.gameObject.SetActive (false);
		if (!MainFacade.Instance.IsGuide) {
			GuideMgr.Instance.ShowStep(GuideStep.firstClick,null);
		}
		GlobalUIManager.Instance.StartIEMethod (0, GlobalUIManager.Instance.NotActveAllUICollider);
		GlobalUIManager.Instance.StartIEMethod (1, GlobalUIManager.Instance.ActiveAllUICollider);
	}

	void ChangeState()
	{
		FindSisterManager.Instance.ArOrJieNeng = !Model.GetComponent<UIToggle> ().value;
	}

}
