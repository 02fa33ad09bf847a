using UnityEngine;
using UnityEngine.Events;

using COD;

public class UpTimerBhv : BaseBhv {
    public UILabel lable;
    protected override void InitSub(params object[] data)
    {
        CallBehavoirMethod(2100, null, AnsStaus.UpTimeqd, new UnityAction<object>((object obj) => { UpdateInfo(obj); }));
    }
    public override void UpdateInfo(params object[] data)
    {
        int tim = (int)data[0];
        int min = tim / 60;
        int min_ = min == 0 ? (tim % 60) : (tim - min * 60);
        int min_1 = min / 10;
        int min_10 = min_1 > 0 ? min % 10 : min;
        int min_2 = min_ / 10;
        int min_20 = min_2 > 0 ? min_ % 10 : min_;
		lable.text = (min_1).ToString() + (min_10) + ":" + (min_2).ToString() + (min_20);
    }
}
