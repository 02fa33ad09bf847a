/*
 * Loads QuesCData rows through the LevelT XML loader and sorts keys by each row's indexed field,
 * so positional lookups follow that order.
 */
using UnityEngine;
using LitJson;

public class NewUserQTC : LevelT
{
    public NewUserQTC()
    {
        NAME = "NewUserQTC";
    }
    public override void Initional(object data)
    {
        Initional<QuesCData>(data);
        keys.Sort(delegate(object x, object y)
        {
            return ((QuesCData)items[x]).indexed.CompareTo(((QuesCData)items[y]).indexed);
        });
    }
}
