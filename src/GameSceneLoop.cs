/*
 * Scene loop for the game. Awake builds the GameFacade from FindSisterManager's user and table
 * systems. m_Start starts the first round of questions after the base start and then hides the
 * loading UI. Unity's Update forwards to m_Update.
 */
using UnityEngine;

public class GameSceneLoop : BaseLoop {
    public UILabel lable;
    void Update()
    {
        m_Update();
    }
	#region Main Methods
	protected override void Awake ()
	{
		base.Awake ();
			GF =new GameFacade(FindSisterManager.Instance.userSystem,
                FindSisterManager.Instance.tableSystem);

	}
	protected override void m_Start ()
	{
		base.m_Start ();
        GameFacade.Instance.InitQuestion();//界面事件注册后开始第一轮答题
        Loading.Instance.dispatchLoadingUI(false);
	}
	protected override void m_Update ()
	{
		base.m_Update ();
	}
	public override string NAME ()
	{
		return "GameSceneLoop";
	}
	#endregion
}
