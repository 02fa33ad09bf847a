/*
 * Scene loop for the start scene. It creates and initialises a StartFacade, starts the UI and
 * hooks Dispose to the facade's Dispose event. It then resets FindSisterManager by disposing and
 * reinitialising it.
 */
using UnityEngine;

public class StartSceneLoop : BaseLoop {
    protected override void m_Start()
    {
        GF = new StartFacade();
        GF.Init();
        UIM.m_Start();

        GF.registerEvent("Dispose", Dispose);
 
        FindSisterManager.Instance.Dispose();
        FindSisterManager.Instance.Init();
      
    }
    public override string NAME()
    {
        return "StartSceneLoop";
    }

    protected override void Dispose(object data)
    {
        UIM.Dispose();
        // Disposes the UI and clears the static Instance reference.
        Instance = null;
    }

}
