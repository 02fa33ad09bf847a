/*
 * Base class for timed props. InitBase copies a PropData row and lets the subclass set its timer
 * and type. Init spends one unit and starts the effect, and Update counts the timer down until
 * Dispose ends it. A static table shared by all props holds, for each PropType, the name and end
 * callback of the last prop used, so only that prop's expiry runs an end callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 允许玩家根据在简答题中的正确率 累计啊 奖励
/// 奖励 道具时间 倍数类
/// aps  2-3次加倍
/// 加5秒
/// </summary>
public abstract class IProp : ISystem
{
    public int PIndex = 0;
    /// <summary>
    /// 道具数量
    /// </summary>
    public int PropNum { get; protected set; }
    public double PValue { get; protected set; }
    public bool IsSingle { get; protected set; }
    public bool IsRemote { get; protected set; }
    protected float Timer = 0f;
    protected float MaxTimer = 0f;
    private ArrayList array;
    protected PropType PType;
    /// <summary>
    /// Shared across all instances. Each PropType slot holds a two-item list of [name, end
    /// callback], or null once it has been released.
    /// </summary>
    static Dictionary<PropType, ArrayList> PRelease = new Dictionary<PropType, ArrayList>();
    public float timerPer
    {
        get
        {
            // Fraction of the effect time left: 1 right after use, falling toward 0.
            return Timer / MaxTimer;
        }
    }

    public void InitBase(object data)
    {
        PropData propData = (PropData)data;
        NAME = propData.Name;
        PropNum = 0;
        PIndex = propData.SerialNum;
        PValue = propData.ConfigValue;
        IsSingle = propData.IsSingle;
        IsRemote = propData.IsRemote;
        this.InitSub();

        // Built after InitSub so the stored name is final; Init publishes this list into PRelease.
        array = new ArrayList();
        array.Add(NAME);
        PCallBack call = this.EndUse;
        array.Add(call);
        
    }

    /// <summary>
    /// 执行具体行为
    /// </summary>
    protected abstract void InitSub();

    /// <summary>
    /// 道具开始使用
    /// </summary>
    protected abstract void StartUse();

    /// <summary>
    /// 道具效果消失
    /// </summary>
    protected abstract void EndUse();

    /// <summary>
    /// 使用道具
    /// </summary>
    public override void Init()
    {
        if (PropNum > 0)
        {
            PropNum--;
            StartUse();
            // The timer restarts at MaxTimer even if an effect is already running, and this prop
            // takes over its type's slot.
            Timer = MaxTimer;
            lock (PRelease)
            {
                PRelease[this.PType] = array;
            }
        }

    }

    public override void Update()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
            if (Timer <= 0)
            {
                Dispose();
            }

        }
    }

    public override void Dispose()
    {
        Timer = 0f;
        lock (PRelease)
        {
            // If a prop of the same type used later owns the slot, the names differ and nothing is
            // called, so only the latest user ends the shared effect.
            var array = PRelease[this.PType];
            if (array == null)
            {
                return;
            }
            if (array.Count != 2)
            {
                return;
            }

            var name = (string)array[0];
            var call = (PCallBack)array[1];
            if (name == NAME)
            {
                GameFacade.Instance.dispatchEvent("PaoTaState", 0);
                call();
                PRelease[this.PType] = null;

            }
        }

    }

    /// <summary>
    /// 增加道具
    /// </summary>
    public void AddProp()
    {
        PropNum++;
    }
    
    public void InitPropNum(int num)
    {
        PropNum = num;
    }

    protected delegate void PCallBack();
}
