/*
 * Shows the elapsed time from the UpTimeqd callback in a label as mm:ss.
 */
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
        // data[0] must be a boxed int of seconds; for example, 125 becomes 02:05.
        int seconds = (int)data[0];
        int min = seconds / 60;
        int sec = min == 0 ? (seconds % 60) : (seconds - min * 60);
        int minTens = min / 10;
        int minOnes = minTens > 0 ? min % 10 : min;
        int secTens = sec / 10;
        int secOnes = secTens > 0 ? sec % 10 : sec;
		lable.text = (minTens).ToString() + (minOnes) + ":" + (secTens).ToString() + (secOnes);
    }
}
