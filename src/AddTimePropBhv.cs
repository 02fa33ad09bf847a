/*
 * Keeps only the AddTimePropHandle prop and, when its effect fires, sends AddProp00, which
 * UIEffBhv answers by playing its added-time effect.
 */
using UnityEngine;

public class AddTimePropBhv: PropBhv
{
    protected override void SetProp(IPropHandle prop)
    {
        if (prop.PIndex == AddTimePropHandle.PNumber)
        {
            this.prop = prop;
        }
    }

    protected override void PropEffect()
    {
        CallBehavoirMethod((short)UCommand.AddProp00, null);
    }
}
