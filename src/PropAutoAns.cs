/*
 * Timed auto-answer prop. StartUse raises "UPropAUTOaNS" and sets a flag read through AutoAnsRun,
 * EndUse clears it, and InitSub gives it a 20-second countdown under the AutoAns slot.
 */
using UnityEngine;

/// <summary>
/// 自动答题
/// 连续
/// </summary>
public class PropAutoAns : IProp {
    public static int PINDEX = 2;
    public static string PNAME = "自动答题";
    /// <summary>
    /// Static, so every instance shares it and it reflects whichever use started or ended last.
    /// </summary>
    private static bool _AutoAnsRun = false;
    public static bool AutoAnsRun
    {
        get
        {
            return _AutoAnsRun;
        }
    }
    protected override void StartUse()
    {
        Debug.Log(NAME + "start------");
        GameFacade.Instance.dispatchEvent("UPropAUTOaNS", null);
        _AutoAnsRun = true;

    }

    protected override void EndUse()
    {
        Debug.Log(NAME + "end------");
        _AutoAnsRun = false;
    }

    protected override void InitSub()
    {
        PINDEX = PIndex;
        PNAME = NAME;
        MaxTimer = 20f;
        Timer = 0f;
        PType = PropType.AutoAns;
    }
}
