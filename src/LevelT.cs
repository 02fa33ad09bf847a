/*
 * Table of XmlLevelData rows loaded from a single XML resource, with keys ordered by SerialNum so
 * that positional lookups follow that number. Its XML loader replaces the base JSON loader and is
 * used by the tables here that derive from LevelT.
 */
using UnityEngine;
using System;
using System.Xml;
using LitJson;

public class LevelT : IBaseTable
{
    public LevelT()
    {
        NAME = "LevelT";
    }
    public override void Initional(object data)
    {
        Initional<XmlLevelData>(data);
        // The comparer casts each row to XmlLevelData, so it depends on Initional<XmlLevelData>
        // having filled items; subclasses sort with their own row type.
        keys.Sort(delegate(object x, object y)
        {
            return ((XmlLevelData)items[x]).SerialNum.CompareTo(((XmlLevelData)items[y]).SerialNum);
        });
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
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(str);
        XmlElement root = doc.DocumentElement;
        // Each direct child of the root must be an element, because the foreach casts every child
        // node to XmlElement.
        foreach (XmlElement xe in root)
        {
            IData id = Activator.CreateInstance<T>();
            id.Initional(xe);
            string _key = (string)id.GetValue("Name");
            // The first row per Name is kept; later duplicates still add a key.
            if (!items.ContainsKey(_key))
                items[_key] = id;
            keys.Add(_key);
        }
    }
}
