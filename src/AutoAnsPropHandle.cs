/*
 * Auto-answer prop with no timer: its effect comes only from the Start and End actions and the
 * prop state that IPropHandle sets.
 */
using UnityEngine;

public class AutoAnsPropHandle : IPropHandle {
		static int _pindex;
		public AutoAnsPropHandle(ARGameState state,PropData data) :base(state,data)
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
				MaxTimer=0;
				Timer=0;
				PType=PropType.AutoAns;
				_pindex=PIndex;
		}
}
