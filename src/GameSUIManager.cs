/*
 * Sets up the in-game header. m_Start wires the back button to LoadLastScene and shows the title
 * of the selected level from the LevelT table. It then starts each child UI manager, giving the
 * user info manager the GameFacade first. UI colliders are switched off and on again through
 * GlobalUIManager, and Dispose passes on to every child.
 */
using UnityEngine;
//GameSUIManager
public class GameSUIManager : BaseUIManager
{
    public GameObject back;
    public GameObject level;
    void ReturnBack()
    {
        GameFacade.Instance.LoadLastScene();
    }
    public override void m_Start()
    {
        back.GetComponent<UIButton>().onClick.Add(new EventDelegate(ReturnBack));
        XmlLevelData data = (XmlLevelData)GameFacade.Instance.GETTableData("LevelT", FindSisterManager.Instance.levelindex.ToString());
        level.GetComponent<UILabel>().text = data.Title;
        if (UIManagers != null)
        {
            for (int i = 0; i < UIManagers.Length; i++)
            {
                // Only the manager whose NAME() is UserInfoUIManager is cast and initialised with
                // the facade before its m_Start.
                if (UIManagers[i].NAME() == "UserInfoUIManager")
                {
                    UserInfoNGUIManager usr = (UserInfoNGUIManager)UIManagers[i];
                    usr.Init(GameFacade.Instance);
                }
                UIManagers[i].m_Start();
            }
        }
        // Colliders are disabled and re-enabled through two StartIEMethod calls, which differ in
        // their first argument: 0 and then 1.
        GlobalUIManager.Instance.StartIEMethod(
            0, GlobalUIManager.Instance.NotActveAllUICollider);
        GlobalUIManager.Instance.StartIEMethod(1,
            GlobalUIManager.Instance.ActiveAllUICollider);
    }
    public override void Dispose()
    {
        if (UIManagers != null)
        {
            for (int i = 0; i < UIManagers.Length; i++)
            {
                UIManagers[i].Dispose();
            }
        }
    }
}
