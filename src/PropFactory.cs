/*
 * Builds one IPropFactory per prop table row and keeps them in a static map keyed by serial
 * number. The static lookups and CreateProp calls therefore work only after a PropFactory has been
 * constructed.
 */
using System.Collections.Generic;
using UnityEngine;
public class PropFactory
{
    private IBaseTable table;
    static Dictionary<int, IPropFactory> propFactory;
    public PropFactory(IBaseTable _table)
    {
        table = _table;
        InitPropFactory();
    }

    void InitPropFactory()
    {
        // Each construction replaces the shared map.
        propFactory = new Dictionary<int, IPropFactory>();
        for (int i = 1; i <= 4; i++)
        {
            if (!propFactory.ContainsKey(i))
            {
                // Rows 0 to 3 are read. Each factory is stored under its own SerialNum, not the
                // loop index, and a repeated SerialNum makes Add throw.
                var data = table.GetObjFromIndex(i - 1);
                IPropFactory fac = new IPropFactory(data);
                if (fac != null)
                {
                    propFactory.Add(fac.PIndex, fac);
                }
            }
        }
    }

    public static int GetPropCount()
    {
        return propFactory.Count;
    }

    public static string GetPropName(int _index)
    {
        string propname = string.Empty;
        if (propFactory.ContainsKey(_index))
        {
            propname = propFactory[_index].PName;
        }
        return propname;
    }

    public static int GetPropIndex(string _name)
    {
        int index = -1;
        var keys = new List<int>(propFactory.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            // Every factory is checked, so when names repeat the last match wins; -1 means no
            // match.
            if (propFactory[keys[i]].PName == _name)
            {
                index = propFactory[keys[i]].PIndex;
            }
        }
        return index;
    }

    public static IProp CreateProp(int _index)
    {
        IProp prop = null;
        if (propFactory.ContainsKey(_index))
        {
            prop = propFactory[_index].CreateProp();
        }
        return prop;
    }

    public static IProp CreateProp(string _name)
    {
        IProp prop = null;
        // Each call builds a fresh prop and returns null when no factory has that name.
        foreach (var fac in propFactory.Values)
        {
            if (fac.PName == _name)
            {
                prop = fac.CreateProp();
            }
        }
        return prop;
    }
}
