/*
 * One-shot prop. StartUse adds PValue, truncated to whole seconds, to the game timer and raises
 * "UPropAddTime". With MaxTimer 0 no countdown runs, and EndUse does nothing.
 */
using UnityEngine;

public class PropAddTimer : IProp
{
    public static int PINDEX = 1;
    public static string PNAME = "加5秒";
   
    protected override void InitSub()
    {
        PINDEX = PIndex;
        PNAME = NAME;
        MaxTimer = 0f;
        Timer = 0f;
        PType = PropType.PerTimer;
    }

    protected override void StartUse()
    {
        Debug.Log(NAME + "------");
        GameFacade.Instance.AddTimer((int)PValue);
        GameFacade.Instance.dispatchEvent("UPropAddTime", null);
    }

    protected override void EndUse()
    {
      
    }
}
