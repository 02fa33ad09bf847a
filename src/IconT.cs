/*
 * Loads every text resource in one folder as XML. Each child element of a document's root becomes
 * an XmlIconData row keyed by Name and tagged with its source path and the root's title attribute.
 * GetMuticalObj with one argument returns all rows whose Title equals that argument.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;
using System.Xml;

public class IconT : IBaseTable
{
    public IconT()
    {
        NAME = "IconT";
    }
    public override void Initional(object data)
    {
        Initional<XmlIconData>(data);
    }
    protected override void Initional<T>(object data)
    {
        // Unlike the base loader, data here is the folder path itself rather than folder plus
        // resource name.
        loaddir = new LoadDirRes((string)data);
        loaddir.loadReses();
        List<string> files = loaddir.files;
        for (int i = 0; i < files.Count; i++)
        {
            string str = loaddir.loadsingleObj<LoadObjTxt>(files[i], files[i]).ToString();
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, LoadXml does not resolve external entities or DTDs.
            doc.XmlResolver = null;
            doc.LoadXml(str);
            XmlElement root = doc.DocumentElement;
            string title = root.GetAttribute("title");
            foreach (XmlElement xe in root.SelectNodes("*"))
            {
                T id = Activator.CreateInstance<T>();
                id.Initional(xe);
                string _name = (string)id.GetValue("Name");
                // Example: folder "Icons" and file "fruit" store url "Icons/fruit".
                id.AddValue("url", (string)data + "/" + files[i]);
                id.AddValue("Title", title);
                // A name repeated across files keeps the first file's row, though keys lists the
                // name again.
                if (!items.ContainsKey(_name))
                    items[_name] = id;
                keys.Add(_name);
            }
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
        string title = (string)data;
        List<object> list = new List<object>();
        // Walks the hashtable, so the returned rows come in no set order; every row must cast to
        // BaseIconData.
        foreach (string key in items.Keys)
        {
            BaseIconData Ijd = (BaseIconData)items[key];
            if (Ijd.Title == title)
                list.Add(Ijd);
        }
        return list.ToArray();
    }
    /// <summary>
    /// Matches rows on exact width and height passed as boxed ints; every row must cast to
    /// JsonIconData.
    /// </summary>
    private object[] GetMuticalObj2(object data1, object data2)
    {
        List<object> list = new List<object>();
        foreach (string key in items.Keys)
        {
            JsonIconData Ijd = (JsonIconData)items[key];
            if (Ijd.width == (int)data1 && Ijd.height == (int)data2)
                list.Add(Ijd);
        }
        return list.ToArray();
    }
}
