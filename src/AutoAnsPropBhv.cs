/*
 * Keeps only the AutoAnsPropHandle prop and caches its "eff" child; the prop effect shows and
 * plays that child, then hides it five seconds later.
 */
using UnityEngine;

public class AutoAnsPropBhv: PropBhv
{
    GameObject autoeff;
    protected override void SetProp(IPropHandle prop)
    {
        if (prop.PIndex == AutoAnsPropHandle.PNumber)
        {
            this.prop = prop;
            autoeff = transform.FindChild("eff").gameObject;
        }
    }
    protected override void PropEffect()
    {
        autoeff.SetActive(true);
        autoeff.GetComponent<PropUIEffPlay>().Play();
        // Invoke finds StopEff by its name string, so renaming that method would leave the effect
        // visible.
        Invoke("StopEff", 5);
    }

    void StopEff()
    {
        autoeff.SetActive(false);
    }
}
