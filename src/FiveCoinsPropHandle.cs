/*
 * The same coin prop with a multiplier of 5; it keeps the parent's timer and its restore value.
 */
using UnityEngine;

public class FiveCoinsPropHandle : DoubleCoinsPropHandle {
    static int _pindex;
		public FiveCoinsPropHandle(ARGameState state,PropData data) :base(state,data)
		{
				_pindex=PIndex;
		}
    public static int PNumber
    {
        get { return _pindex; }
    }
		//初始化其他参数
		protected override void InitSub(params object[] data)
		{
				// base.InitSub sets the timer, type and normal value first, so only percent is
				// overridden afterwards.
				base.InitSub();
				percent=5;
		}
		//使用道具 特有
		protected override void StartU()
		{
				state.DelPropState(0);
				AnsConfig.ansConfig.CoinsPercent=percent;
		}
		//销毁 特有
		protected override void EndU()
		{
				AnsConfig.ansConfig.CoinsPercent=normlper;
		}

}
