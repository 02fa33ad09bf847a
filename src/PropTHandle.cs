/*
 * Prop table read from one XML file and sorted by SerialNum. LoadRes splits the path, loads and
 * parses the file, and returns its root element as the only entry.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System;

public class PropTHandle : BaseTable<PropData>
{
    public PropTHandle(string url) : base(url)
    {
    }
    protected override void KeySort()
    {
        this.keys.Sort(new Comparison<object>((x, y) => { return ((PropData)x).SerialNum.CompareTo(((PropData)y).SerialNum); }));
    }
    protected override List<IEnumerable> LoadRes(string url)
    {
        // For "Config/PropT", indexed is 6, so the directory is "Config" and Substring(7, 5) gives
        // "PropT". A path with no '/' throws from Substring(0, -1).
        int indexed = url.LastIndexOf("/");
        string filecon = url.Substring(0, indexed);
        string filename = url.Substring(indexed + 1, url.Length - 1 - indexed);
        this.loaddir = new LoadDirRes(filecon);
        this.loaddir.loadRes<LoadFileRes>(filename);
        string text = (this.loaddir.loadsingleObj<LoadObjTxt>(filename, filename)).ToString();
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(text);
        XmlElement root = doc.DocumentElement;
        List<IEnumerable> list = new List<IEnumerable>();
        list.Add(root);
        return list;
    }
}
