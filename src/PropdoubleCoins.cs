/*
 * Timed coin multiplier. StartUse sets AnsConfig's CoinsPercent to percent and raises "PaoTaState"
 * with PIndex, and EndUse restores 1 and restarts the background music. The countdown lasts PValue
 * truncated, so 30.7 gives 30 seconds.
 */
using UnityEngine;

/// <summary>
/// 金币加倍
/// 连续
/// </summary>
public class PropdoubleCoins : IProp {
    public PropdoubleCoins()
    {
        // Subclass constructors run after this one, so PropFiveCoins ends with 5.
        percent = 2f;
    }

    public static int PINDEX = 4;
    public static string PNAME = "金币加倍";
    protected float percent;
    protected float normlper;
   

    protected override void StartUse()
    {
        Debug.Log(NAME + "------");
        normlper = 1f;
        AnsConfig.ansConfig.CoinsPercent = percent;
        GameFacade.Instance.dispatchEvent("PaoTaState", PIndex);
    }

    protected override void EndUse()
    {
        AnsConfig.ansConfig.CoinsPercent = normlper;
        GlobalUIManager.Instance.PlayBgMusic();
    }

    protected override void InitSub()
    {
        PINDEX = PIndex;
        PNAME = NAME;
        MaxTimer = (int)PValue;
        Timer = 0f;
        normlper = 1f;
        PType = PropType.PerCoins;
    }
}
