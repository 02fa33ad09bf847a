/*
 * Reuses the slider and the timer-driven Update of FiveCoinsPropBhv. It binds only the
 * DoubleCoinsPropHandle prop and wires that prop's start and end callbacks to show and hide the
 * slider.
 */
using UnityEngine;

public class DoubleCoinsPropBhv : FiveCoinsPropBhv
{
    protected override void SetProp(IPropHandle prop)
    {
        if (prop.PIndex == DoubleCoinsPropHandle.PNumber)
        {
            this.prop = prop;
            prop.Start = () =>
            {
                enabled = true;
                slider.gameObject.SetActive(true);
            };
            prop.End = () =>
            {
                enabled = false;
                slider.gameObject.SetActive(false);
            };
            slider.gameObject.SetActive(false);
        }
    }
}
