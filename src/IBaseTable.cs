/*
 * Base for name-keyed data tables. A subclass's Initional picks a row type, and a loader fills the
 * items hashtable and the keys list. Callers then fetch rows by name through GetSingleObj or by
 * position through GetObjFromIndex. The default loader reads one JSON array resource and builds
 * one row per array element, keyed by its Name value.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public abstract class IBaseTable : BaseTableCtrl
{
    public string NAME;
    protected LoadDirB loaddir;
    protected Hashtable items;
    /// <summary>
    /// Keeps insertion order, or the order a subclass sorts it into, and can hold the same name
    /// more than once, while items holds one row per name.
    /// </summary>
    protected List<object> keys;
    public abstract void Initional(object data);
    public IBaseTable()
    {
        NAME = "IBaseTable";
        items = new Hashtable();
        keys = new List<object>();
    }
    protected virtual void Initional<T>(object data) where T : IData, new()
    {
        string path = (string)data;
        // The path must contain a slash: "Data/Level" splits into folder "Data" and resource
        // "Level".
        int index = path.LastIndexOf("/");
        string PathName = path.Substring(0, index);
        string ResName = path.Substring(index + 1, path.Length - 1 - index);
        loaddir = new LoadDirRes(PathName);
        loaddir.loadRes<LoadFileRes>(ResName);
        string str = loaddir.loadsingleObj<LoadObjTxt>(ResName, ResName).ToString();
        JsonData root = JsonMapper.ToObject(str);
        int count = root.Count;
        for (int i = 0; i < count; i++)
        {
            IData id = Activator.CreateInstance<T>();
            id.Initional(root[i]);
            string _key = (string)id.GetValue("Name");
            // On a duplicate Name the first row is kept, yet the key is still appended, so
            // keys.Count can exceed GetTableCount, which counts items.
            if (!items.ContainsKey(_key))
                items[_key] = id;
            keys.Add(_key);
        }
    }

    public virtual object[] GetMuticalObj(params object[] data)
    {
        return null;
    }
    public virtual object GetSingleObj(params object[] data)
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
    public object GetObjFromIndex(int _index)
    {
        // Negative or out-of-range indexes yield null instead of throwing.
        if (keys.Count > 0 && _index < keys.Count && _index >= 0)
        {
            return items[keys[_index]];
        }
        return null;
    }
    public int GetTableCount()
    {
        return items.Count;
    }
    /// <summary>
    /// Clears items only; keys keeps its entries, and a Hashtable indexer returns null for a
    /// missing key, so GetObjFromIndex then returns null.
    /// </summary>
    public virtual void Dispose()
    {
        items.Clear();
    }
}
