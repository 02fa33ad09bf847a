/*
 * Generic data table: Init loads raw row sets through LoadRes, turns each row into a T and indexes
 * it three ways, then calls KeySort and the callback. Rows are found by Name through items, by
 * load position through keys, and by any public property value through AllITems, which maps a
 * property name to a value to the rows that hold it. Lookups return null or zero when nothing
 * matches.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine.Events;


public abstract class BaseTable<T>:IHandle,ITableHandle,IGetTableITemFromKey,IGetTableITemFromIndex,IGetTableITemFromAttr,IGetTableITemCount
	 where T:IData,new()
{
    //路径
    protected string path;
    protected LoadDirB loaddir;
    //数据集合
    protected Dictionary<string, object> items;
    //save all key
    protected List<object> keys;
    //save all table enum data
    protected Dictionary<string,Hashtable> AllITems;
		
		
    protected abstract void KeySort();
    public BaseTable(string url)
    {
        items = new Dictionary<string,object>();
        keys = new List<object>();
        AllITems = new Dictionary<string,Hashtable>();
        this.path = url;
    }
    protected abstract List<IEnumerable> LoadRes(string url);
    protected virtual void InitOptionTable(object data, T t)
    {
    }
		protected void LoadTable(IEnumerable data)
		{
				foreach (object d in data)
				{
						if (d is System.Xml.XmlNode && !(d is System.Xml.XmlElement)) continue;//注释、空白等不是数据行
						T t = new T();
						t.Initional(d);
						InitOptionTable(data, t);
						string name = (string)t.GetValue("Name", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
						// Duplicate names keep the first row in items but every row in keys: names
						// a, a, b give GetTableCount() 2 but three positions.
						if (!items.ContainsKey(name))
						{
								items[name] = t;
						}
						keys.Add(t);
						Initional(t);
				}
		}
    /// <summary>
    /// Indexes every public instance property that has a non-null value. The Hashtable compares
    /// boxed values with Equals, so two rows whose property holds 3 share one list, and the
    /// Contains check stops a row from being added twice.
    /// </summary>
    protected void Initional(T data)
    {

        BindingFlags flags = BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance;
        Type type = data.GetType();
        PropertyInfo[] properties = type.GetProperties(flags);
        for (int i = 0; i < properties.Length; i++)
        {
            if (properties[i] == null) continue;
            string attri = properties[i].Name;
            if (string.IsNullOrEmpty(attri)) continue;
            System.Object value = properties[i].GetValue(data, null);
            if (value == null) continue;
            if (!AllITems.ContainsKey(attri))
            {
                AllITems[attri] = new Hashtable();
            }
            Hashtable htable = AllITems[attri];
            if (!htable.ContainsKey(value))
            {
                htable.Add(value, ArrayList.Synchronized(new ArrayList()));
            }
            ArrayList arr = (ArrayList)htable[value];
            if (!arr.Contains(data))
            {
                arr.Add(data);
            }
        }
			

    }
    public System.Object GetObjFromKey(string Key)
    {
        System.Object value = null;
        if (items.ContainsKey(Key))
        {
            value = items[Key];
        }
        return value;
    }
    public System.Object GetObjFromIndex(int _index)
    {
        System.Object value = null;
        // Positions follow load order across all row sets, so index 0 is the first row of the
        // first set.
        if (keys.Count != 0 && _index >= 0 && _index < keys.Count)
        {
            value = keys[_index];
        }
        return value;
    }

    /// <summary>
    /// Returns a new array copied from the stored list, or null when the property name or value was
    /// never indexed; property names must match exactly.
    /// </summary>
    public object[] GETTableDatas(string attr, System.Object data)
    {
        if (AllITems.ContainsKey(attr))
        {
            if (AllITems[attr].ContainsKey(data))
            {
                object[] d = null;
                ArrayList list = (ArrayList)AllITems[attr][data];
								
                d = list.ToArray();
                return d;
            }
        }
        return null;
    }
    public int GetTableCount()
    {
				
        return items.Count;
    }
    /// <summary>
    /// Counts the rows with that property value, or returns 0 when the name or value is unknown.
    /// </summary>
    public int GetTableCount(string attr, System.Object data)
    {
        int c = 0;
        if (AllITems.ContainsKey(attr))
        {
            if (AllITems[attr].ContainsKey(data))
            {
                ArrayList list = (ArrayList)AllITems[attr][data];
                c = list.Count;
            }
        }
        return c;
    }
    /// <summary>
    /// Must run before any lookup, because every index stays empty until then.
    /// </summary>
    public void Init(UnityAction callback=null)
    {
        // GameMgr loads its tables again on every visit to a menu; start from empty indexes.
        items.Clear();
        keys.Clear();
        AllITems.Clear();
        List<IEnumerable> datalist=LoadRes(path);
        for(int i=0;i<datalist.Count;i++)
        {
            LoadTable(datalist[i]);
        }
        KeySort();
        if(callback!=null)callback();
    }

    public void Dispose(UnityEngine.Events.UnityAction callback=null)
    {
    }

    public void Update()
    {
    }
}
