/*
 * Starting this UI immediately begins loading the 2-Main scene through the StartLoading component
 * on MainGameBtn; ARGameScene loads 1-AR through StartFacade.
 */
using UnityEngine;

public class StartUIManager : UIBase
{
    public GameObject MainGameBtn;
 

    void ARGameScene()
    {
        StartFacade.Instance.LoadScene("1-AR");
    }

    void MainGameScene()
    { 
        Debug.Log("454565");
    }

  

    public override void m_Start()
    {
        MainGameBtn.GetComponent<StartLoading>().StartLoad("2-Main");
       
    }


}
