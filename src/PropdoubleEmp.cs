/*
 * Experience multiplier. It reuses PropdoubleCoins' timing and PerCoins slot but sets EmpPercent
 * to percent (2 by default) on start and back to 1 on end.
 */
using UnityEngine;

/// <summary>
/// 经验倍数累计
/// 累积
/// </summary>
public class PropdoubleEmp : PropdoubleCoins
{

    public PropdoubleEmp()
    {
        PNAME = NAME;
    }

    public static string PNAME = "经验加倍";

    protected override void StartUse()
    {
        Debug.Log(NAME + "------");
        normlper = 1f;
        AnsConfig.ansConfig.EmpPercent = percent;
    }

    protected override void EndUse()
    {
        AnsConfig.ansConfig.EmpPercent = normlper;
    }
}
