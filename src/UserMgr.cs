/*
 * Manager for the player panel. It waits until its grade, experience, name and coins widgets have
 * registered by class name and Init has supplied data. Then InitSub takes the IUserGet from data,
 * initialises each widget and pushes the current values. UpdateInfo re-reads all four values on
 * every call and ignores its arguments.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserMgr : BaseMgr
{
    IUserGet UG;

    protected BaseBhv userGrade { get; set; }
    protected BaseBhv userExp { get; set; }
    protected BaseBhv userName { get; set; }
    protected BaseBhv userCoins { get; set; }

    static Dictionary<string, int> hl;

    public UserMgr() { }
    protected override void InitSub(params object[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            // data must hold an IUserGet, and the last match wins.
            if (GameTool.IsEqualInterface(data[i], "IUserGet"))
            {

                UG = (IUserGet)data[i];
            }
        }

        // The widgets' InitSub only caches their components, so the values passed here are not
        // shown; the UpdateInfo call below displays them.
        userGrade.Init(UG.getgrade().ToString());
        userExp.Init(UG.getexpbar());
        userName.Init(UG.getname());
        userCoins.Init(UG.getcoins().ToString());
        UpdateInfo();
    }

    public override void UpdateInfo(params object[] data)
    {
        userGrade.UpdateInfo(UG.getgrade().ToString());
        userExp.UpdateInfo(UG.getexpbar());
        userName.UpdateInfo(UG.getname());
        userCoins.UpdateInfo(UG.getcoins().ToString());
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        switch (type)
        {
            case "UGradeBhv":
                userGrade = bhv;
                break;
            case "UCoinsBhv":
                userCoins = bhv;
                break;
            case "UNameBhv":
                userName = bhv;
                break;
            case "EXPBhv":
                userExp = bhv;
                break;
        }
    }

    protected override void InitID()
    {
    }

    /// <summary>
    /// 调用数据方法接口
    /// </summary>
    /// <param name="id"></param>
    /// <param name="BS"></param>
    /// <param name="data"></param>
    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {}
        // No ids are handled, so any BehaviorState passed in is reset to null.
        if (BS != null) BS.BehaviorData = backd;
    }
}
