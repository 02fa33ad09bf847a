/*
 * Experience bar: InitSub caches the UISlider, and UpdateInfo sets its value from data[0], which
 * must be a boxed float.
 */
using UnityEngine;

public class EXPBhv : BaseBhv
{
    UISlider expSlider;
    public EXPBhv() { }

    protected override void InitSub(params object[] data)
    {
        expSlider = GetComponent<UISlider>();
    }

    public override void UpdateInfo(params object[] data)
    {
        expSlider.value = (float)data[0];
    }
}
