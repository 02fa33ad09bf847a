/*
 * Plays the right-click, wrong-click and auto-answer effects at a given transform. For right
 * clicks it chooses one of three effect pairs from the active prop state held by ARGameState. The
 * same effects are reached two ways: UpdateInfo dispatches on an EffState value, and CallMethod
 * dispatches on the PlayRightEff, PlayWrongEff and AutoIcon commands. InitSub must receive an
 * ARGameState before either path runs, because both read gstate.
 */
using System;
using UnityEngine;

public class CubeEffBhv : BaseBhv
{
    AnsEffect hong;
    AnsEffect huang;
    AnsEffect lan;

    AnsEffect laneffect;
    AnsEffect hongeffect;
    AnsEffect huangeffect;
    AnsEffect wrongeff;
    AnsEffect autoff;

    ARGameState gstate;

    protected override void InitSub(params object[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsEqualClass(data[i], "ARGameState"))
            {
                gstate = (ARGameState)data[i];
            }
        }

        // Each AnsEffect is created once here from a prefab under Resources, with the scene root
        // as its parent argument.
        wrongeff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_hong"), transform.root);
        lan = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_lan"), transform.root);
        hong = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_cheng"), transform.root);
        huang = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_huang"), transform.root);

        laneffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_baodian_lan"), transform.root);
        hongeffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_baodian_hong"), transform.root);
        huangeffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_baodian_huang"), transform.root);
        autoff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_auto"), transform.root);
    }

    public override void UpdateInfo(params object[] data)
    {
        // data[0] is unboxed to int and cast to EffState. data[1] is a Transform, except for
        // ClikProp, where it is an AnsPropUIData whose box is used.
        EffState result = (EffState)(int)data[0];
        switch (result)
        {
            case EffState.ClickWrong:
                Transform wrongT = (Transform)data[1];
                wrongeff.Play(wrongT, wrongT);
                break;
            case EffState.ClickRight:
            case EffState.ClikProp:
                Transform Rt = result == EffState.ClikProp ? ((AnsPropUIData)data[1]).box : (Transform)data[1];
                // Checks run in priority order: prop 0 first, then DoubleCoinsPropHandle, then
                // FiveCoinsPropHandle. For example, a state holding both DoubleCoins and 0 plays
                // the prop-0 pair, and a state with none of the three plays nothing.
                if (gstate.GetPropState().Contains(0))
                {
                    laneffect.Play(Rt, Rt);
                    lan.Play(Rt, Rt);
                }
                else if (gstate.GetPropState().Contains(DoubleCoinsPropHandle.PNumber))
                {
                    huangeffect.Play(Rt, Rt);
                    huang.Play(Rt, Rt);
                }
                else if (gstate.GetPropState().Contains(FiveCoinsPropHandle.PNumber))
                {
                    hongeffect.Play(Rt, Rt);
                    hong.Play(Rt, Rt);
                }
                break;
            case EffState.AutoAns:
                Rt = (Transform)data[1];
                autoff.Play(Rt, Rt);
                break;
        }
    }

    protected override void InitID()
    {
        IDs.Add((short)UCommand.AutoIcon);
        IDs.Add((short)UCommand.PlayRightEff);
        IDs.Add((short)UCommand.PlayWrongEff);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)UCommand.PlayRightEff:
                // Mirrors the ClickRight branch of UpdateInfo, except that the target comes in as
                // data[0] instead of data[1].
                Transform Rt = (Transform)data[0];
                if (gstate.GetPropState().Contains(0))
                {
                    laneffect.Play(Rt, Rt);
                    lan.Play(Rt, Rt);
                }
                else if (gstate.GetPropState().Contains(DoubleCoinsPropHandle.PNumber))
                {
                    huangeffect.Play(Rt, Rt);
                    huang.Play(Rt, Rt);
                }
                else if (gstate.GetPropState().Contains(FiveCoinsPropHandle.PNumber))
                {
                    hongeffect.Play(Rt, Rt);
                    hong.Play(Rt, Rt);
                }
                break;
            case (short)UCommand.PlayWrongEff:
                Rt = (Transform)data[0];
                wrongeff.Play(Rt, Rt);
                break;
            case (short)UCommand.AutoIcon:
                Rt = (Transform)data[0];
                autoff.Play(Rt, Rt);
                break;
            default:
                break;
        }
        // backd stays null, so BS.BehaviorData is always set to null.
        if (BS != null)
        {
            BS.BehaviorData = backd;
        }
    }
}
