/*
 * Manager for prop buttons. Init stores data, and once at least four PropBhv buttons have
 * registered, InitSub reads the PropT table and the ARGameState from data. It builds one prop
 * handle per table row through PropsFactory and offers each handle to every button. It then
 * registers callbacks through the call tree, so that prop changes refresh the buttons and
 * grade-ups grant reward props.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

using CscriptsV2;

public class PropMgr : BaseMgr
{
    private List<BaseBhv> Props;
    private ARGameState state;
    private IGetTableITemFromIndex PropT;

    object[] dataS;
    public PropMgr() { }
    public override void Init(params object[] data)
    {
        // Kept in its own field because the base class's data field is private; OnInit below
        // passes dataS to InitSub.
        dataS = data;
        IsCanInit = true;
        OnInit();
    }
    protected override void InitSub(params object[] data)
    {
        if (data != null && data.Length > 0)
            for (int i = 0; i < data.Length; i++)
            {
                if (GameTool.IsEqualClass(data[i], "TableSys"))
                {
                    PropT = ((TableSys)data[i]).GetTable("PropT");
                }
                else if (GameTool.IsEqualClass(data[i], "ARGameState"))
                {
                    state = (ARGameState)data[i];
                }
                else { }
            }

        // PropT must have come from a TableSys item in data.
        for (int i = 0; i < PropT.GetTableCount(); i++)
        {
            PropData pd = (PropData)PropT.GetObjFromIndex(i);
            IPropHandle iPop = PropsFactory.PropFactoryMethod(state, pd);
            iPop.InitBase(data);
            // Each button's SetProp decides which handle it keeps.
            foreach (BaseBhv item in Props)
            {
                item.Init(iPop);
            }
        }

        
        ////以事件派发的处理方式处理
        ////道具处理
        CallBehavoirMethod((short)UserCtrlEnum.AddCall, null, UserState.AddProp, new UnityEngine.Events.UnityAction<object>(RefrashProps));
        CallBehavoirMethod((short)UserCtrlEnum.AddCall, null, UserState.AddGrade, new UnityEngine.Events.UnityAction<object>(RewardProp));
        // Fills in the button counts once at start.
        RefrashProps(null);
    }

    /// <summary>
    /// 更新道具
    /// </summary>
    public void RefrashProps(object data)
    {
        for (int i = 0; i < Props.Count; i++)
        {
            Props[i].UpdateInfo(data);
        }
    }

    /// <summary>
    /// 升级奖励道具
    /// </summary>
    /// <param name="data"></param>
    private void RewardProp(object data)
    {
        ArrayList rprop = null;
        // With null data, no props are granted and a null list is sent.
        if (data != null)
        {
            EmpData edata = (EmpData)data;
            int propcount = edata.RewardPropsNum;
            rprop = new ArrayList();

            #region 道具奖励
            // Random.Range with ints excludes the upper bound, so both picks are distinct table
            // indices from 0 to 3, and PropT needs at least four rows.
            int nt = UnityEngine.Random.Range(0, 4);//获取随机道具一
            int nt2;
            while (true)
            {
                int n2 = UnityEngine.Random.Range(0, 4);//获取随机道具二
                if (n2 != nt)
                {
                    nt2 = n2;
                    break;
                }
            }

            PropData pdt1 = (PropData)PropT.GetObjFromIndex(nt);
            PropData pdt2 = (PropData)PropT.GetObjFromIndex(nt2);

            int propnum = 0;
            for (int i = 0; i < propcount; i++)
            {
                int sn;
                string pName;
                int n3 = UnityEngine.Random.Range(1, 3);
                // The first reward is always pdt1 and the second pdt2. Later ones pick either at
                // random, since Range(1, 3) yields 1 or 2. Example: 4 rewards give pdt1, pdt2,
                // then two random picks.
                if (propnum > 1)//只奖励两个道具，道具数大于2是可重复奖励
                {
                    if (n3 == 1)
                    {//奖品品牌
                        sn = pdt1.SerialNum;
                        pName = pdt1.Name;
                        Debug.Log(nt + "oneprop" + pName);
                    }
                    else
                    {//奖药品牌
                        sn = pdt2.SerialNum;
                        pName = pdt2.Name;
                        Debug.Log(nt2 + "twoprop" + pName);
                    }
                }
                else
                {
                    sn = propnum == 0 ? pdt1.SerialNum : pdt2.SerialNum;
                    pName = propnum == 0 ? pdt1.Name : pdt2.Name;
                    propnum++;
                }

                CallBehavoirMethod((short)UserCtrlEnum.AddProp, null, sn, 1, new UnityEngine.Events.UnityAction<object>(RefrashProps));//奖励一个道具
                rprop.Add(sn == pdt1.SerialNum ? pdt1 : pdt2);//AddBhv 读取道具数据
            }

            #endregion

            // The result list holds the EmpData first, then one PropData per reward.
            rprop.Insert(0, edata);
        }
        CallBehavoirMethod(2810, null, rprop);
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        // Only PropBhv-based components are kept. The type name is not used, and duplicates are
        // skipped.
        if (GameTool.IsEqualBaseType(bhv, "PropBhv"))
        {
            if (Props == null)
                Props = new List<BaseBhv>();

            if (!Props.Contains(bhv))
                Props.Add(bhv);
        }
    }

    protected override void OnInit()
    {
        if (Props == null)
            Props = new List<BaseBhv>();

        // There is no once-only flag here: every call made after Init while four or more buttons
        // are registered reruns InitSub.
        if (Props.Count >= 4 && IsCanInit)
        {
            InitSub(dataS);
            if (InitCallBack != null)
                InitCallBack();
        }
    }

    protected override void InitID()
    {
        // Routed calls with id 4100 stop at this manager.
        IDs.Add(4100);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)PropManagerEnum.RefrashUIProp:
                this.RefrashProps(data[0]);
                break;
        }
        if (BS != null) BS.BehaviorData = backd;
    }
}
