/*
 * Sorts registered behaviours by type name into click effects and state effects. On the
 * StartClickEff or StartProcessState command it pushes the current prop state from ARGameState to
 * the matching list. InitSub takes the game state from its arguments and registers this manager
 * with an ARFacade, which is how those commands reach CallMethod.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BarbetteEffMgr : BaseMgr
{
    ARGameState arState;
    List<BaseBhv> clickEffs;
    List<BaseBhv> stateEffs;

    protected override void InitSub(params object[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsEqualClass(data[i], "ARGameState"))
            {
                arState = (ARGameState)data[i];
            }
            if (GameTool.IsEqualClass(data[i], "ARFacade"))
            {
                ((ARFacade)data[i]).Register(this);
            }
        }

        // The lists are created lazily here and in RegistBhv, so registration works whichever of
        // the two runs first and earlier entries are kept.
        if (clickEffs == null)
        {
            clickEffs = new List<BaseBhv>();
        }
        if (stateEffs == null)
        {
            stateEffs = new List<BaseBhv>();
        }
    }

    public override void UpdateInfo(params object[] data)
    {
        // Only click effects receive arbitrary data here; state effects get data through the
        // StartProcessState command.
        for (int i = 0; i < clickEffs.Count; i++)
        {
            clickEffs[i].UpdateInfo(data);
        }
    }

    void _StateEff(object _data)
    {
        for (int i = 0; i < stateEffs.Count; i++)
        {
            stateEffs[i].UpdateInfo(_data);
        }
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        if (clickEffs == null)
        {
            clickEffs = new List<BaseBhv>();
        }
        if (stateEffs == null)
        {
            stateEffs = new List<BaseBhv>();
        }
        // Matching uses the exact type-name string, and any other name is ignored; Contains keeps
        // a behaviour from being added twice.
        switch (type)
        {
            case "ClickEffBhv":
            case "LSdEffBhv":
                if (!clickEffs.Contains(bhv))
                {
                    clickEffs.Add(bhv);
                }
                break;
            case "LStateBhv":
                if (!stateEffs.Contains(bhv))
                {
                    stateEffs.Add(bhv);
                }
                break;
        }
    }

    protected override void InitID()
    {
        IDs.Add((short)UCommand.StartClickEff);
        IDs.Add((short)UCommand.StartProcessState);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)UCommand.StartClickEff:
                for (int i = 0; i < clickEffs.Count; i++)
                {
                    // Receivers such as LSdEffBhv and LStateBhv cast the first argument to
                    // List<int>, so the prop state must arrive in that form.
                    clickEffs[i].UpdateInfo(arState.GetPropState());
                }
                break;
            case (short)UCommand.StartProcessState:
                for (int i = 0; i < stateEffs.Count; i++)
                {
                    stateEffs[i].UpdateInfo(arState.GetPropState());
                }
                break;
        }
        // backd is never assigned, so any waiting BehaviorState gets null.
        if (BS != null)
        {
            BS.BehaviorData = backd;
        }
    }



}
