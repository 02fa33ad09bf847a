/*
 * Coin multiplier prop that uses factor 5 instead of 2. It keeps the PerCoins type, so it shares
 * one release slot with PropdoubleCoins.
 */
using UnityEngine;

/// <summary>
/// 金币加倍
/// 连续
/// </summary>
public class PropFiveCoins : PropdoubleCoins
{
    public PropFiveCoins()
    {
        percent = 5f;
    }

    public static int PINDEX = 2;
    public static string PNAME = "金币5加倍";
   
    protected override void InitSub()
    {
        base.InitSub();
        PINDEX = PIndex;
        PNAME = NAME;
        percent = 5f;
        PType = PropType.PerCoins;
    }


}
