/*
 * Five-coins prop button. It runs the double-coins setup for the slider, then overwrites the name
 * and number with the PropT row for PropFiveCoins.PINDEX.
 */
using UnityEngine;

public class PropUIFiveCoins : PropUIdoubleCoins
{
    protected override void InitSub()
    {
        // 具体注意的是 PropName应该是一个固定地 为记录入   
        base.InitSub();
        PropData pd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", PropFiveCoins.PINDEX - 1);
        PropName = pd.Name;
        PIndex = pd.SerialNum;
    }
}
