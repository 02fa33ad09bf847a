/*
 * Root manager. Its Start coroutine initialises GameMgr, wraps its user handle and links that
 * handle into the call tree as a child. After one second it calls Init with the handle and the
 * table system. Once LevelMgr and UserMgr have registered, InitSub hands both of them the same
 * data array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMgr : BaseMgr
{
    IUserHandle userh;

    protected BaseMgr usermgr { get; set; }
    protected BaseMgr levelmgr { get; set; }
    static Dictionary<string, int> hk;

    public MainMgr() { }
    IEnumerator Start()
    {
        GameMgr.Instance.Init(null);
        userh = new UserHandle(GameMgr.Instance.userhandle);
        userh.Init();
        RegistorChild((Behavior)userh);
        ((Behavior)userh).RegistorParent(this);

        yield return new WaitForSeconds(1);
        this.Init(userh, GameMgr.Instance.tableSys);
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        switch (type)
        {
            case "LevelMgr":
                levelmgr = (BaseMgr)bhv;
                break;
            case "UserMgr":
                usermgr = (BaseMgr)bhv;
                break;
        }
    }

    protected override void InitSub(params object[] data)
    {
        usermgr.Init(data);
        levelmgr.Init(data);
    }
}
