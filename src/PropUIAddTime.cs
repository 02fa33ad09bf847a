/*
 * Add-time prop button whose InitSub takes its name and serial number from the PropT row at
 * PropAddTimer.PINDEX - 1.
 */
using UnityEngine;
using DG.Tweening;

public class PropUIAddTime : PropUIBehavior
{
    protected override void InitSub()
    {
        PropData pd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", PropAddTimer.PINDEX - 1);
        PropName = pd.Name;
        PIndex = pd.SerialNum;
    }
}
