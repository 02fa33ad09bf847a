/*
 * Manager for the level screen. Once its LevelInit and LevelActive children have registered and
 * Init supplies data, InitSub finds the user handle and the LevelT table and builds the level
 * list. Only after the list reports back does it start the unlock pass, and it stores the index
 * that pass returns through IUserSet.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMgr : BaseMgr
{
    FindSisterSelectPoint selectPoint;
    protected IUserHandle UHandle;
    ITableHandle levelt;

    protected BaseBhv LInit { get; set; }
    protected BaseBhv lActive { get; set; }
    static Dictionary<string, int> hi;

    public LevelMgr() { }

    protected override void InitSub(params object[] data)
    {
        selectPoint = transform.FindChild("selectPoint").GetComponent<FindSisterSelectPoint>();

        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsEqualInterface(data[i], "IUserHandle"))
            {
                UHandle = (IUserHandle)data[i];
            }
            if (GameTool.IsEqualClass(data[i], "TableSys"))
            {
                TableSys tbsys = (TableSys)data[i];
                levelt = tbsys.GetTable("LevelT");
            }
        }

        // LevelActive reads the level items that LevelInit creates, so it is started from LInit's
        // callback rather than alongside it.
        LInit.Init(UHandle.getgrade(), levelt, selectPoint, (UnityEngine.Events.UnityAction<object>)((object count) =>
        {
            lActive.Init(UHandle.getactlindex(), (UnityEngine.Events.UnityAction<object>)((object obj) =>
             {
                 ((IUserSet)UHandle).setactlindex((int)obj, null);
             }));
        }));
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        switch (type)
        {
            case "LevelInit":
                LInit = bhv;
                break;
            case "LevelActive":
                lActive = bhv;
                break;
        }
    }
}
