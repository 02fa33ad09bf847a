/*
 * Wraps one prop table row. The constructor reads the row's SerialNum and Name, and CreateProp
 * builds the matching IProp subclass and initializes it from that same row.
 */
using System.Reflection;
using UnityEngine;

public class IPropFactory
{
    private IData data;
    public int PIndex { get; private set; }
    public string PName { get; private set; }
    public IPropFactory(object _data)
    {
        data = (IData)_data;
        PIndex = (int)data.GetValue("SerialNum", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
        PName = (string)data.GetValue("Name", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
    }

    public IProp CreateProp()
    {
        IProp prop = null;
        switch (PIndex)
        {
            // Serial numbers 1 to 4 pick the concrete class; any other value returns null.
            case 1: prop = createProp<PropAddTimer>(); break;
            case 2: prop = createProp<PropFiveCoins>(); break;
            case 3: prop = createProp<PropAutoAns>(); break;
            case 4: prop = createProp<PropdoubleCoins>(); break;
        }
        return prop;
    }

    IProp createProp<T>() where T : IProp, new()
    {
        IProp prop = new T();
        // InitBase casts the row to PropData, so the stored data must be one.
        prop.InitBase(data);

        return prop;
    }
}
