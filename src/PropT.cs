/*
 * Loads PropData rows through the LevelT XML loader and orders keys by SerialNum, which sets the
 * order that index lookups return props in.
 */
using UnityEngine;

public class PropT : LevelT
{
    public PropT()
    {
        NAME = "PropT";
    }
    public override void Initional(object data)
    {
        Initional<PropData>(data);
        keys.Sort(delegate(object x, object y)
        {
            return ((PropData)items[x]).SerialNum.CompareTo(((PropData)items[y]).SerialNum);
        });
    }
}
