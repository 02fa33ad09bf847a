/*
 * Holds the behaviours registered as CubeEffBhv, UIEffBhv, PropEFFBhv and BarbetteEffMgr, one
 * field each, filled through RegistBhv by type name. InitSub initialises all four with its own
 * arguments and then registers with an ARFacade.
 */
using UnityEngine;

public class EFFMgr : BaseMgr
{
    BaseBhv UIeff;
    BaseBhv Cubeeff;
    BaseBhv Propeff;
    BaseBhv battereff;

    protected override void InitSub(params object[] data)
    {
        // All four must already be registered, because Init is called on each without a null
        // check.
        UIeff.Init(data);
        Cubeeff.Init(data);
        Propeff.Init(data);
        battereff.Init(data);

        if (data == null)
        {
            return;
        }
        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsEqualClass(data[i], "ARFacade"))
            {
                ARFacade facade = (ARFacade)data[i];
                facade.Register(this);
            }
        }
    }

    public override void UpdateInfo(params object[] data)
    {
        // Sends the same data to the UI, cube and prop effects; battereff does not receive it
        // here.
        UIeff.UpdateInfo(data);
        Cubeeff.UpdateInfo(data);
        Propeff.UpdateInfo(data);
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        // A repeated type name replaces the earlier behaviour, and unknown names are ignored.
        switch (type)
        {
            case "CubeEffBhv":
                Cubeeff = bhv;
                break;
            case "UIEffBhv":
                UIeff = bhv;
                break;
            case "PropEFFBhv":
                Propeff = bhv;
                break;
            case "BarbetteEffMgr":
                battereff = bhv;
                break;
        }
    }

    protected override void InitID()
    {
        IDs.Add((short)UCommand.ClearICON);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)UCommand.UseProp001:

                break;
            case (short)UCommand.UseProp002:

                break;
        }
        // backd stays null, so BS.BehaviorData is always set to null.
        if (BS != null)
        {
            BS.BehaviorData = backd;
        }
    }
}
