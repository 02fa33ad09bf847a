/*
 * Shows a countdown slider for the FiveCoinsPropHandle prop. Start enables this component and the
 * slider, and End disables both. While the component is enabled, Update advances the prop timer
 * and mirrors its progress on the slider.
 */
using UnityEngine;

public class FiveCoinsPropBhv: PropBhv
{
    public AudioClip PbgM;
    public UISlider slider;

    protected override void SetProp(IPropHandle prop)
    {
        if (prop.PIndex == FiveCoinsPropHandle.PNumber)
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
            // The slider starts hidden until the prop's Start callback runs.
            slider.gameObject.SetActive(false);
        }
    }

    protected void Update()
    {
        prop.Update();
        slider.value = prop.timerPer;
        // A timer of exactly zero disables the component, so Update stops running until Start
        // enables it again.
        if (prop.Timer == 0)
        {
            enabled = false;
            if (slider.gameObject.activeInHierarchy)
            {
                slider.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!slider.gameObject.activeInHierarchy)
            {
                slider.gameObject.SetActive(true);
            }
        }
    }
}
