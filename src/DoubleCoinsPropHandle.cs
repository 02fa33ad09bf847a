/*
 * Coin multiplier prop: while active it sets the shared CoinsPercent to percent, and when it ends
 * it restores normlper (1); it lasts PValue truncated to whole seconds.
 */
using UnityEngine;

public class DoubleCoinsPropHandle : IPropHandle {
		protected float percent;
		protected float normlper;
    static int _pindex;
		public DoubleCoinsPropHandle(ARGameState state,PropData data) :base(state,data)
		{
				if(GetType()==typeof(DoubleCoinsPropHandle))_pindex=PIndex;//五倍金币派生自本类，不改写本类的序号
		}
    public static int PNumber
    {
        get { return _pindex; }
    }
		//初始化其他参数
		protected override void InitSub(params object[] data)
		{
				this.percent=2;
				// A PValue of 30.7 gives a 30-second countdown in IPropHandle.Update.
				MaxTimer=(int)PValue;
				Timer=0;
				this.normlper=1;
				Timer=0;
				PType=PropType.PerCoins;
				if(GetType()==typeof(DoubleCoinsPropHandle))_pindex=PIndex;
		}
		//使用道具 特有
		protected override void StartU()
		{
		  //设置外界参数
				AnsConfig.ansConfig.CoinsPercent=percent;
				state.DelPropState(0);
		}
		//销毁 特有
		protected override void EndU()
		{
				AnsConfig.ansConfig.CoinsPercent=normlper;
		}
}
