/*
 * Base for prop buttons. The component stays disabled until InitSub gets the handle of its own
 * prop, chosen by the subclass's SetProp. It then wires clicks, finds its get and use effects, and
 * registers two per-prop ids. A click asks the call tree how many of the prop are held; if any, it
 * plays the effect and asks for one to be used.
 */
using UnityEngine;

public abstract class PropBhv : BaseBtn
{
    private UILabel pnum;
    protected IPropHandle prop;
    private PropUIEffPlay PropGS, PropUS;

    protected AnsEffect clickPropEff, createPropFLEff;

    /// <summary>
    /// 获取道具对应的句柄
    /// </summary>
    /// <param name="prop"></param>
    protected abstract void SetProp(IPropHandle prop);
    private BehaviorState BS = new BehaviorState();
    protected PropBhv() { }

    protected override void Awake()
    {
        base.Awake();
        this.enabled = false;
    }

    protected override void InitSub(params object[] data)
    {
        IPropHandle taken = prop;
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == null) continue;
                if (GameTool.IsEqualBaseType(data[i], "IPropHandle"))
                {
                    SetProp((IPropHandle)data[i]);
                }
                else { }
            }
        }
        // PropMgr offers every prop handle to every button. If SetProp kept the previous handle,
        // this offer was not for this button and nothing gets wired.
        if (prop == taken) return;//只接本按钮对应的道具
        base.InitSub(new UnityEngine.Events.UnityAction(onclick));

        PropGS = transform.FindChild("eff_get").GetComponent<PropUIEffPlay>();
        PropUS = transform.FindChild("eff_use").GetComponent<PropUIEffPlay>();

        pnum = GetComponentInChildren<UILabel>();
        if (prop != null)
        {
            // The use effect plays whenever the prop raises its Start event.
            prop.Start += PropUS.Play;
            this.enabled = true;
            // Ids are offset by PIndex, so each button answers only its own prop's calls. For
            // example, PIndex 2 answers AnsGetPropEff + 2.
            IDs.Add((short)(PropManagerEnum.AnsGetPropEff + prop.PIndex));
            IDs.Add((short)(PropManagerEnum.AnsGetPropFLEff + prop.PIndex));
        }
    }

    private void onclick()
    {
        CallBehavoirMethod((short)UserCtrlEnum.GetProp, BS, prop.PIndex);
        // The count comes back in BS.BehaviorData, set by whichever node handled GetProp, and it
        // must be a boxed int.
        int maxnum = (int)BS.BehaviorData;
        if (maxnum > 0)
        {
            PropEffect();
            prop.Init();
            CallBehavoirMethod((short)UserCtrlEnum.UserProp, null, prop.PIndex);
        }
    }

    /// <summary>
    /// 用道具的特效
    /// </summary>
    protected virtual void PropEffect() { }

    public override void UpdateInfo(params object[] data)
    {
        CallBehavoirMethod((short)UserCtrlEnum.GetProp, BS, prop.PIndex);
        int pnums = (int)BS.BehaviorData;
        pnum.text = pnums.ToString();
        if (pnums > 0)
        {
            // The button is usable only while at least one of the prop is held.
            GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            GetComponent<UIButton>().isEnabled = false;
        }
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        if (id == (short)(PropManagerEnum.AnsGetPropEff + prop.PIndex))
        {
            PropGS.Play();
        }
        else if (id == (short)(PropManagerEnum.AnsGetPropFLEff + prop.PIndex))
        {
            Transform pos = (Transform)data[0];

            clickPropEff.Play(Camera.main.transform, pos);
        }
        else if (id == (short)(PropManagerEnum.AnsCreatePropFLEff + prop.PIndex))
        {
            Transform pos = (Transform)data[0];
            createPropFLEff.Play(pos, pos);
        }
        if (BS != null) BS.BehaviorData = backd;
    }

    public override object GetInfo(params object[] data)
    {
        return prop.PIndex;
    }
}
