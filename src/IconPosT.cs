/*
 * Loads IconPosData rows from one JSON array resource and groups them under a composite key built
 * from ansGroupsName and GroupIndex. Each hashtable entry therefore holds an ArrayList of rows
 * instead of a single row. GetMuticalObj returns every group whose key begins with a given
 * three-character prefix.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LitJson;
using UnityEngine;
public class IconPosT : IBaseTable
{
    public IconPosT()
    {
        NAME = "IconPosT";
    }
    public override void Initional(object data)
    {
        Initional<IconPosData>(data);
    }
    protected override void Initional<T>(object data)
    {
        string path = (string)data;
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
            T id = Activator.CreateInstance<T>();
            id.Initional(root[i]);
            // Example: ansGroupsName "A01" with GroupIndex 2 gives key "A01_2"; rows that share
            // both values land in the same list.
            string ks = (string)id.GetValue("ansGroupsName") + "_" + ((int)id.GetValue("GroupIndex")).ToString();
            if (!items.ContainsKey(ks))
            {
                items.Add(ks, ArrayList.Synchronized(new ArrayList()));
            }
            ArrayList al = (ArrayList)items[ks];
            // Skips a row that the list already holds an equal entry for.
            if (!al.Contains(id))
                al.Add(id);
            // keys gets one entry per row, so a group's key repeats once per member, and
            // GetObjFromIndex returns the whole group list rather than one row.
            keys.Add(ks);
        }
    }

    public override object[] GetMuticalObj(params object[] data)
    {
        if (data.Length == 1)
        {
            return GetMuticalObj1(data[0]);
        }
        return null;
    }
    private object[] GetMuticalObj1(object data)
    {
        string s = (string)data;
        List<ArrayList> als = new List<ArrayList>();
        foreach (object o in items.Keys)
        {
            string s1 = (string)o;
            // Only the first three characters of each key are compared, so an argument of any
            // other length never matches, and a key shorter than three characters makes Substring
            // throw.
            string s2 = s1.Substring(0, 3);
            if (s == s2)
            {
                ArrayList al = (ArrayList)items[s1];
                als.Add(al);
            }
        }
        return als.ToArray();
    }
}
