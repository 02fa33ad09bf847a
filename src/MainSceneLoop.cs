/*
 * Scene loop for the main scene. Awake builds and initialises a MainFacade from
 * FindSisterManager's user and table systems. m_Start then starts the UI manager, hooks the
 * Dispose event and hides the loading screen across two short waits.
 */
using UnityEngine;
using System.Collections;

public class MainSceneLoop : BaseLoop {

	protected override void Awake ()
	{
		base.Awake ();
		GF = new MainFacade(FindSisterManager.Instance.userSystem,FindSisterManager.Instance.tableSystem);
		GF.Init ();
	}
	
	protected override void m_Start ()
	{
		
		StartCoroutine(IEStart(0.2f));
	}

	protected override void m_Update ()
	{
		base.m_Update ();
	}

    public override string NAME()
    {
        return "MainSceneLoop";
    }

    IEnumerator IEStart(float delay)
    {
		// With delay 0.2 each wait lasts 0.1 seconds: the UI starts after the first wait and the
		// loading screen hides after the second.
		yield return new WaitForSeconds(delay*0.5f);
        UIM.m_Start();


        GF.registerEvent("Dispose", Dispose);

        yield return new WaitForSeconds(delay*0.5f);
		Loading.Instance.dispatchLoadingUI(false);
    }


}
