/*
 * Builds a table of XmlEmpData rows from one XML resource through the inherited LevelT loader, and
 * serves the rows by name or by position in Grade order.
 */
using UnityEngine;
using LitJson;

public class EmpiriticalT : LevelT
{
    public EmpiriticalT()
    {
        NAME = "EmpiriticalT";
    }

    public override void Initional(object data)
    {
        Initional<XmlEmpData>(data);
        // Sorting keys rather than items means GetObjFromIndex(0) returns the lowest-Grade row;
        // the hashtable itself keeps no order.
        keys.Sort(delegate(object x, object y)
        {
            return ((EmpData)items[x]).Grade.CompareTo(((EmpData)items[y]).Grade);
        });
    }

    public override object GetSingleObj(params object[] data)
    {
        if (data.Length == 1)
        {
            return GetSingleObj1(data[0]);
        }
        return null;
    }
    private object GetSingleObj1(object data)
    {
        string s = (string)data;
        if (items.ContainsKey(s))
        {
            return items[s];
        }
        return null;
    }
}
