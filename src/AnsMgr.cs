/*
 * Connects the answer system, an IAnsSys received in InitSub, to the UI behaviours and the user
 * data. It registers coin and save callbacks on the system, initialises each registered behaviour
 * with itself so they can find its handle interfaces, then starts the first round and drives the
 * system from Update every frame. Behaviours reach it through IDs 2100 to 2810 and
 * PlayRightAddCoins, which CallMethod maps to adding or removing callbacks, starting, continuing,
 * checking an answer and showing the level-up panel.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using COD;

public class AnsMgr : BaseMgr, IAnsInitHandle, IAnsStartHandle, IAnsContinueHandle, AnsCallBack
{
    IAnsSys ansSys = null;
    List<BaseBhv> bhvs = new List<BaseBhv>();
    /// <summary>
    /// Set through PlayRightAddCoins and passed along with every coin reward for a right answer; it
    /// stays null until then.
    /// </summary>
    UnityAction<object> rightAddCoins = null;

    protected override void InitSub(params object[] data)
    {
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // Matched by base class or interface name; if several arguments match, the last
                // one wins.
                if (data[i].GetType().IsInBaseClass("IAnsSys"))
                {
                    ansSys = (IAnsSys)data[i];
                }
            }
        }
        // Constructed before the callbacks below are registered, because they read
        // AnsConfig.ansConfig.
        new AnsConfig();
        #region 回掉添加

        ansSys.AddCallback(AnsStaus.Rightqd, delegate(object obj)
       {
           // The coins for a right answer are CoinsPercent times RewardCoins, rounded by
           // Mathf.RoundToInt; for example 0.3 × 50 gives 15.
           CallBehavoirMethod((short)UserCtrlEnum.AddCois, null, Mathf.RoundToInt(AnsConfig.ansConfig.CoinsPercent * AnsConfig.ansConfig.RewardCoins), rightAddCoins);
       });
        ansSys.AddCallback(AnsStaus.Endthisqd, delegate(object obj)
        {
            CallBehavoirMethod((short)UserCtrlEnum.SaveUserData, null, true);
        });
        ansSys.AddCallback(AnsStaus.EndAllqd, delegate(object obj)
        {
            CallBehavoirMethod((short)UserCtrlEnum.SaveUserData, null, true);
        });
        #endregion
        // Each behaviour receives this manager as its init argument, which is how they find
        // IAnsInitHandle, IAnsStartHandle and the other interfaces it implements. Only behaviours
        // already added through RegistBhv at this point are initialised.
        foreach (BaseBhv bhv in bhvs)
        {
            bhv.Init(this);
        }
        AnsInit(0);
        // Enabled last, so Update, which calls ansSys.Update, only runs once setup is complete.
        this.enabled = true;
    }

    protected override void RegistBhv(string type, BaseBhv bhv)
    {
        // Duplicates are ignored, so each behaviour is initialised once per InitSub.
        if (!bhvs.Contains(bhv)) bhvs.Add(bhv);
    }

    #region interface

    /// <summary>
    /// 启动一个答题
    /// </summary>
    /// <param name="grade"></param>
    public void AnsInit(int grade, UnityAction<object> data = null)
    {
        BehaviorState bs = new BehaviorState();
        // The grade passed to ansSys comes from UserCtrlEnum.GetGrade through bs.BehaviorData,
        // which must hold an int.
        CallBehavoirMethod((short)UserCtrlEnum.GetGrade, bs, new object[] { });
        if (data != null)
        {
            // The optional callback sees the grade before the round starts.
            data(bs.BehaviorData);
        }

        this.ansSys.AnsInit((int)bs.BehaviorData);

    }
    /// <summary>
    /// 启动继续答题
    /// </summary>
    /// <param name="coins"></param>
    /// <returns></returns>
    public bool AnsContinue(int coins, UnityAction<object> data = null)
    {
        if (data != null)
        {
            // The callback is given the cost before the balance is checked, whether or not
            // continuing succeeds.
            data(coins);
        }
        BehaviorState bs = new BehaviorState();
        CallBehavoirMethod((short)UserCtrlEnum.GetCoins, bs, new object[] { });
        // The balance must be strictly greater than the cost. With a cost of 100, a balance of 150
        // is charged down to 50 and the round continues, while a balance of 100 returns false.
        if ((int)bs.BehaviorData > coins)
        {
            CallBehavoirMethod((short)UserCtrlEnum.AddCois, null, -coins);
            ansSys.AnsContinue(0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public void AnsStart(UnityAction<object> data = null)
    {
        ansSys.AnsStart();

    }

    /// <summary>
    /// 展示添加等级UI
    /// </summary>
    public void ShowAddGradeUI(object data)
    {
        // A non-null value is forwarded to AddBhv through 2800. Null closes the panel, because
        // AddBhv receives an empty array, and then starts a new round.
        if (data != null)
        {
            CallBehavoirMethod(2800, null, new object[] { data });
        }
        else
        {
            CallBehavoirMethod(2800, null);//关闭升级界面
            AnsInit(0);
        }

    }

    void Update()
    {
        ansSys.Update();
    }
    #endregion

    #region AnsCallBack

    public void AddCallback(AnsStaus CallState, UnityAction<object> data)
    {
        ansSys.AddCallback(CallState, data);
    }

    public void deleteCallback(AnsStaus CallState, UnityAction<object> data)
    {
        ansSys.deleteCallback(CallState, data);
    }
    #endregion

    #region  Bhv
    protected override void InitID()
    {

        IDs.Add(2100);
        IDs.Add(2200);
        IDs.Add(2300);
        IDs.Add(2400);
        IDs.Add(2500);
        IDs.Add(2600);
        IDs.Add(2810);
        IDs.Add((short)UCommand.PlayRightAddCoins);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data) {
        object mbd = null;
        switch (id)
        {
            case 2100:
     // data[0] is the AnsStaus and data[1] the callback, as sent by the behaviours' InitSub.
     ansSys.AddCallback((AnsStaus)(int)data[0], (UnityAction<object>)data[1]);
                break;
            case 2200:
                ansSys.deleteCallback((AnsStaus)(int)data[0], (UnityAction<object>)data[1]);
                break;
            case 2300:
                AnsInit((int)data[0]);
                break;
            case 2400:
                AnsStart();
                break;
            case 2500:
                // Returns the bool from AnsContinue through BS; 2600 likewise returns the result
                // of ansSys.AnRight.
                mbd = AnsContinue((int)data[0]);
                break;
            case 2600:
                mbd = ansSys.AnRight((string)data[0]);
                break;
            case 2810:

                ShowAddGradeUI(data[0]);

                break;
            case (short)UCommand.PlayRightAddCoins:
                rightAddCoins = (UnityAction<object>)data[0];
                break;
            default:
                break;
        }
        if (BS != null) BS.BehaviorData = mbd;
    }
    #endregion
}
