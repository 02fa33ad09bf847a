/*
 * Plays prop-related effects: a fly effect at the prop box when a prop appears, a ClickPropEffect
 * when a prop is clicked, and an added-time effect when the AddTimePropHandle prop is used.
 * InitSub maps each prop number to its child under "Props". It then builds one effect per prop
 * number for the first two cases.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropEFFBhv : BaseBhv
{
    Dictionary<int, AnsEffect> propeff;
    AnsEffect addtimeff;
    public Transform addtimeTran;
    /// <summary>
    /// Keyed by the number each child's BaseBhv reports from GetInfo; a later child with the same
    /// number replaces the earlier one.
    /// </summary>
    Dictionary<int, Transform> Transes;
    Dictionary<int, AnsEffect> propfeff;

    protected override void InitSub(params object[] data)
    {
        // The search starts from this object's grandparent, so this component must sit two levels
        // below the object that contains "Props".
        Transform props = GameUtility.FindDeepChild(transform.parent.parent.gameObject, "Props");
        Transes = new Dictionary<int, Transform>();
        for (int i = 0; i < props.childCount; i++)
        {
            // GetInfo must return a boxed int, because the unboxing cast fails for any other type.
            int pnum = (int)props.GetChild(i).GetComponent<BaseBhv>().GetInfo();
            Transes[pnum] = props.GetChild(i);
        }
        UnityEngine.Camera camera = GameUtility.FindDeepChild<Camera>(transform.root.gameObject, "UI Root/Camera");
        // Each of the four prop numbers must have an entry in Transes, or the indexer throws
        // KeyNotFoundException here.
        propeff = new Dictionary<int, AnsEffect>()
        {
            {AddTimePropHandle.PNumber,new ClickPropEffect(Resources.Load<GameObject>(@"AnsEffect/eff_feixing_add"), Camera.main.transform, Transes[AddTimePropHandle.PNumber],camera)},
            {FiveCoinsPropHandle.PNumber,new ClickPropEffect(Resources.Load<GameObject>(@"AnsEffect/eff_feixing_cf"), Camera.main.transform, Transes[FiveCoinsPropHandle.PNumber],camera)},
            {AutoAnsPropHandle.PNumber,new ClickPropEffect(Resources.Load<GameObject>(@"AnsEffect/eff_feixing_auto"), Camera.main.transform, Transes[AutoAnsPropHandle.PNumber],camera)},
            {DoubleCoinsPropHandle.PNumber,new ClickPropEffect(Resources.Load<GameObject>(@"AnsEffect/eff_feixing_ct"), Camera.main.transform, Transes[DoubleCoinsPropHandle.PNumber],camera)},
        };

        // These effects get a null parent, and FiveCoins and DoubleCoins use the same prefab path.
        propfeff = new Dictionary<int, AnsEffect>()
        {
            {AddTimePropHandle.PNumber,new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_flylv"),null)},
            {FiveCoinsPropHandle.PNumber,new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_flyhuang"),null)},
            {AutoAnsPropHandle.PNumber,new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_flylan"),null)},
            {DoubleCoinsPropHandle.PNumber,new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_flyhuang"),null)},
        };

        addtimeff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_+5miao"), transform);

    }
    public override void UpdateInfo(params object[] data)
    {
        EffState result = (EffState)(int)data[0];
        switch (result)
        {
            case EffState.CreateProp:
                // data[1] is an AnsPropUIData whose Icon is a PropData. Its SerialNum selects the
                // effect, so a number missing from the dictionary throws.
                AnsPropUIData ad = (AnsPropUIData)data[1];
                PropData pd = (PropData)ad.Icon;
                propfeff[pd.SerialNum].Play(ad.box, ad.box);
                break;
            case EffState.ClikProp:
                AnsPropUIData ad1 = (AnsPropUIData)data[1];
                PropData pd1 = (PropData)ad1.Icon;
                propeff[pd1.SerialNum].Play(Camera.main.transform, ad1.box);
                break;
            case EffState.UseProp:
                int pindex = (int)data[1];
                // Only the AddTimePropHandle prop has a use effect; other indices play nothing.
                if (pindex == AddTimePropHandle.PNumber)
                {
                    addtimeff.Play(transform, addtimeTran);
                }
                break;
        }
    }
}
