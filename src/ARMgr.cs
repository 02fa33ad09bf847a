/*
 * Scene-level manager that waits for GameMgr to finish initialising, then wraps GameMgr's user
 * handle, registers it as a child behaviour and runs its own Init. InitSub builds the shared game
 * state, answer system and facade, then starts the child managers one at a time: each manager's
 * InitCallBack starts the next, in the order user, answer, prop, cube, effect, touch. Every
 * manager gets the same table system, facade, state, answer system and user handle. RegistBhv
 * stores each child by its type string. Coin, experience and grade events from the user handle
 * each call userMgr.UpdateInfo.
 */
using UnityEngine;
using UnityEngine.Events;

public class ARMgr : BaseMgr
{
    private IAnsSys ansSys;
    private IUserHandle UserH;
    private ARFacade facade;
    ARGameState ARState;
   


    //References 
    private BaseMgr cubeMgr;
    private BaseMgr userMgr;

    private BaseMgr ansMgr;
    private BaseMgr propMgr;
    private BaseMgr eFFMgr;
    private BaseBhv touchMgr;

    public ARMgr()
    {
     
    }
    private void Start()
    {
        // Everything below runs only in GameMgr's init callback, because it reads
        // GameMgr.Instance.userhandle and tableSys.
        GameMgr.Instance.Init(() =>
        {
            UserH = new UserHandle(GameMgr.Instance.userhandle);
            // Init has to come first, because it creates the callback store that the AddCallback
            // calls in InitSub write into.
            UserH.Init();
            RegistorChild((Behavior)UserH);
            ((Behavior)UserH).RegistorParent(this);
            Init();
        });

    }

    protected override void InitSub(params object[] data)
    {
        ARState = new ARGameState();
        ansSys = new AnsSysHandle(new AnsSys(GameMgr.Instance.tableSys), ARState);
        facade = new ARFacade();
        // All callbacks are wired before userMgr.Init starts the chain, so each one is in place by
        // the time the previous manager completes.
        ansMgr.InitCallBack = () =>
         {
             propMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);
         };
        propMgr.InitCallBack = () =>
        {
            cubeMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);
        };
        cubeMgr.InitCallBack = () =>
        {
            eFFMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);
        };
        eFFMgr.InitCallBack = () =>
        {
            touchMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);
        };


        userMgr.InitCallBack = () =>
         {
             ansMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);
         };
        userMgr.Init(GameMgr.Instance.tableSys, facade, ARState, ansSys, UserH);

        UserH.AddCallback(UserState.AddExp, (obj) =>
        {
            userMgr.UpdateInfo();
        });

        UserH.AddCallback(UserState.AddGrade,(obj)=>
        {
            userMgr.UpdateInfo();
        });


        UserH.AddCallback(UserState.AddCoins, (obj) =>
        {
            userMgr.UpdateInfo();
        });
    }

    /// <summary>
    /// Unknown type strings are ignored. Every name except TouchMgr is cast to BaseMgr, and the
    /// cast throws if the behaviour is not one.
    /// </summary>
    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        switch (type)
        {
            case "CubeMgr":
                {
                    cubeMgr = (BaseMgr)bhv;
                    break;
                }
            case "PropMgr":
                {
                    propMgr = (BaseMgr)bhv;
                    break;
                }
            case "UserMgr":
                {
                    userMgr = (BaseMgr)bhv;
                    break;
                }
            case "AnsMgr":
                {
                    ansMgr = (BaseMgr)bhv;
                    break;
                }
            case "EFFMgr":
                {
                    eFFMgr = (BaseMgr)bhv;
                    break;
                }
            case "TouchMgr":
                {
                    touchMgr = bhv;
                    break;
                }
        }
    }
}
