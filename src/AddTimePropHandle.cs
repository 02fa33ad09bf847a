/*
 * Extra-time prop: when used, it adds its configured value, truncated to an int, through the
 * IAddTimeqdHandle found among the InitBase arguments.
 */
using UnityEngine;

public class AddTimePropHandle : IPropHandle {
    static int _pindex;
    IAddTimeqdHandle AddTimer;
		public AddTimePropHandle(ARGameState state,PropData data) :base(state,data)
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
				// With a zero timer, IPropHandle.Update never ends this prop, and InitBase must
				// receive the handler before Init starts it.
				MaxTimer=0;
				Timer=0;
				PType=PropType.PerTimer;
				if(data!=null)
				{
				  for(int i=0;i<data.Length;i++)
					{
							if(GameTool.IsEqualInterface(data[i],"IAddTimeqdHandle"))
							{
									AddTimer=(IAddTimeqdHandle)data[i];
									break;
							}
					}
				}
		}
		//使用道具 特有
		protected override void StartU()
		{
		  AddTimer.AddTimer((int)PValue, null);
		}

}
