/*
 * Base for timed props: the constructor copies the PropData fields, Init starts or queues the
 * prop, Update counts its timer down in seconds, and Dispose ends it. A static table per PropType
 * maps each running prop's PIndex to an action. Props of one type therefore form a priority chain:
 * a lower index takes over at once, and a higher one waits until the lower one ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public abstract class IPropHandle:ISystem {
    /// <summary>
    /// Per type, maps a PIndex to the UseProp of the prop queued behind it, or to null when nothing
    /// is queued.
    /// </summary>
    static Dictionary<PropType,Dictionary<int,UnityAction>>  PRelease
			= new Dictionary<PropType,Dictionary<int,UnityAction>>();
    public int PIndex { get; private set; }
    public string PName { get; private set; }
    public double PValue { get; private set; }
    public bool IsSingle { get; protected set; }
    public bool IsRemote { get; protected set; }
    protected float MaxTimer;
    protected PropType PType;
    protected ARGameState state;
    UnityAction endcall;
    public UnityAction Start;
    public UnityAction End;
    protected abstract void InitSub(params object[] data);
    //得追踪计时器
    public float timerPer{get{return Timer/MaxTimer;}}
    public float Timer{get;protected set;}

    public IPropHandle(ARGameState state,PropData data)
		{
				this.state=state;
				PName=data.Name;
				PIndex=data.SerialNum;
				PValue=data.ConfigValue;
				IsSingle=data.IsSingle;
				IsRemote=data.IsRemote;
				endcall=new UnityAction(EndUse);
		}
    public void InitBase(params object[] data)
    {
        InitSub(data);
    }
   
    public override void Init()
    {
				Timer=MaxTimer;
				lock(PRelease)
				{
						Dictionary<int,UnityAction> propdic;
						if(PRelease.ContainsKey(PType))
						{
								propdic=PRelease[PType];
						}else
						{
								propdic=new Dictionary<int, UnityAction>();
						}
						// With PerCoins, say five coins (2) is active and double coins (4) is
						// used: nothing is removed and maxkey is 2, so entry 2 now holds double's
						// UseProp and double starts when five ends. In the reverse order, entry 4
						// is removed, maxkey stays unmatched, and five starts at once.
						List<int> keys=new List<int>(propdic.Keys);
						int maxkey=-100000;
						for(int i=0;i<keys.Count;i++)
						{
								if(PIndex<=keys[i])
								{
										propdic.Remove(keys[i]);
								}else 
								{
										if(maxkey<keys[i])
										{
										  maxkey=keys[i];
										}
								}
						}
						if(propdic.ContainsKey(maxkey))
						{
								propdic[maxkey]=new UnityAction(UseProp);
						}else
						{
								propdic[PIndex]=null;
								UseProp();
						}
						PRelease[PType]=propdic;
				}
    }
    public override void Update()
    {
       if(Timer>0)
			 {
					 Timer-=Time.deltaTime;
					 if(Timer<=0)
					 {
							 Timer=0;
							 Dispose();
					 }
			 } 
    }
		//结束
    public override void Dispose()
    {
				Timer=0;
				lock(PRelease)
				{
						if(PRelease.ContainsKey(PType))
						{
								Dictionary<int,UnityAction> propdic=PRelease[PType];
								if(propdic.ContainsKey(PIndex))
								{
										state.DelPropState(PIndex);
										// A queued successor takes over here, so this prop's
										// EndUse is skipped; otherwise its effect ends and the
										// prop state is reset to 0.
										if(propdic[PIndex]!=null)
										{
												propdic[PIndex]();
										}else 
										{
												EndUse();
												state.SetPropState(0);
										}
										propdic.Remove(PIndex);
										PRelease[PType]=propdic;
								}
						}
				}
    }
    private void UseProp()
    {
				//接替前一个道具时登记自己，结束时才会还原效果
				if(PRelease.ContainsKey(PType)&&!PRelease[PType].ContainsKey(PIndex))PRelease[PType][PIndex]=null;
				state.SetPropState(PIndex);
				StartUse();
    }
    //使用属性
    void StartUse()
		{
				if(Start!=null)Start();
				StartU();
		}
		protected virtual void StartU()
		{
		}
		protected virtual void EndU()
		{
		}
		//结束属性
		void EndUse()
		{
				if(End!=null)End();
				EndU();
		}
}
