/*
 * Handles the failed panel's buttons. Back loads the last scene. Continue calls AnsContinue(100,
 * 100); on true it realigns the launcher through "UpdateFashePosition" and hides the panel,
 * otherwise it shows the prompt or re-runs the prompt's m_Start if the prompt is already visible.
 * Reset dispatches "ClearAnsIcons" before InitQuestion, then hides the panel.
 */
using UnityEngine;

public class FailedUIBehavior : MonoBehaviour
{
    public GameObject back;

    public GameObject continueobj;

    public GameObject resetobj;

    public GameObject Propmt;

    void Start()
    {
        back.GetComponent<UIButton>().onClick.Add(new EventDelegate(REback));
        continueobj.GetComponent<UIButton>().onClick.Add(new EventDelegate(continueans));
        resetobj.GetComponent<UIButton>().onClick.Add(new EventDelegate(resetans));
    }

    void REback()
    {
        GameFacade.Instance.LoadLastScene();
    }

    void continueans()
    {
        if (GameFacade.Instance.AnsContinue(100, 100))
        {
            GameFacade.Instance.dispatchEvent("UpdateFashePosition");
            gameObject.SetActive(false);
        }
        else
        {
            if (!Propmt.activeInHierarchy)
                Propmt.SetActive(true);
            else
                Propmt.GetComponent<UIBase>().m_Start();
        }
    }

    void resetans()
    {
        GameFacade.Instance.dispatchEvent("ClearAnsIcons");
        GameFacade.Instance.InitQuestion();
        gameObject.SetActive(false);
    }
}
