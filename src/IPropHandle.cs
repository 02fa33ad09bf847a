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
				PropData pdd=data;
				PName=pdd.Name;
				PIndex=pdd.SerialNum;
				PValue=pdd.ConfigValue;
				IsSingle=pdd.IsSingle;
				IsRemote=pdd.IsRemote;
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
						Dictionary<int,UnityAction> _pordic;
						if(PRelease.ContainsKey(PType))
						{
								_pordic=PRelease[PType];
						}else
						{
								_pordic=new Dictionary<int, UnityAction>();
						}
						// With PerCoins, say five coins (2) is active and double coins (4) is
						// used: nothing is removed and maxkey is 2, so entry 2 now holds double's
						// UseProp and double starts when five ends. In the reverse order, entry 4
						// is removed, maxkey stays unmatched, and five starts at once.
						List<int> keys=new List<int>(_pordic.Keys);
						int maxkey=-100000;
						for(int i=0;i<keys.Count;i++)
						{
								if(PIndex<=keys[i])
								{
										_pordic.Remove(keys[i]);
								}else 
								{
										if(maxkey<keys[i])
										{
										  maxkey=keys[i];
										}
								}
						}
						if(_pordic.ContainsKey(maxkey))
						{
								_pordic[maxkey]=new UnityAction(UseProp);
						}else
						{
								_pordic[PIndex]=null;
								UseProp();
						}
						PRelease[PType]=_pordic;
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
								Dictionary<int,UnityAction> _pordic=PRelease[PType];
								if(_pordic.ContainsKey(PIndex))
								{
										state.DelPropState(PIndex);
										// A queued successor takes over here, so this prop's
										// EndUse is skipped; otherwise its effect ends and the
										// prop state is reset to 0.
										if(_pordic[PIndex]!=null)
										{
												_pordic[PIndex]();
										}else 
										{
												EndUse();
												state.SetPropState(0);
										}
										_pordic.Remove(PIndex);
										PRelease[PType]=_pordic;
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
