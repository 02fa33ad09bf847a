/*
 * Icon table built from every XML file in a directory and sorted by each entry's indexed field.
 * LoadRes returns one root element per file. InitOptionTable takes a root element, copies its
 * title attribute onto the entry, and builds the entry's url from a fixed prefix, a category
 * segment chosen by the title, and the entry's Name.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Text;

public class IconTHandle : BaseTable<XmlIconData>
{
    public IconTHandle(string url) : base(url)
    {
    }
    protected override void KeySort()
    {
        keys.Sort(new Comparison<object>((x, y) => {
            return ((BaseIconData)x).indexed.CompareTo(((BaseIconData)y).indexed);
        }));
    }
    protected override List<IEnumerable> LoadRes(string url)
    {
        List<IEnumerable> list = new List<IEnumerable>();
         
        loaddir = new LoadDirRes(url);
        loaddir.loadReses();
        List<string> files = loaddir.files;
        for (int i = 0 ;i < files.Count;i++)
        {
            // Files are parsed one after another. One file that is not well-formed XML makes
            // LoadXml throw XmlException, which ends the whole load.
            string text = (loaddir.loadsingleObj<LoadObjTxt>(files[i], files[i])).ToString();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            XmlElement root = doc.DocumentElement;
            list.Add(root);
        }
         
        return list;
    }

    protected override void InitOptionTable(object data, XmlIconData t)
    {
        

        XmlElement xmlelem = (XmlElement)data;
        // GetAttribute returns an empty string when there is no title attribute, and an empty
        // string matches no case below.
        string title = xmlelem.GetAttribute("title");
        t.Title = title;

        string typename = string.Empty;
        // A title not listed leaves typename empty, so the url is just the prefix, "_" and the
        // name.
        switch (title)
        {
            case "识字":

                typename = "/ARka_shizi";
                break;
            case "英文":
                typename = "/ARka_yingwen";
                break;
            case "陆地":
                typename = "/ARka_ludi";
                break;
            case "海洋":
                typename = "/ARka_haiyang";
                break;
            case "蔬菜":
                typename = "/ARka_shucai";
                break;
            case "水果":
                typename = "/ARka_shuiguo";
                break;
            case "交通":
                typename = "/ARka_jiaotong";
                break;
            case "恐龙":
                typename = "/ARka_konlong";
                break;
            case "植物":
                typename = "/ARka_zhiwu";
                break;
            case "名址":
                typename = "/ARka_mingzhi";
                break;
        }

        // The category segment goes in twice, once as a folder and once as a file prefix. For the
        // title 交通 and Name X, the result is the prefix followed by
        // /ARka_jiaotong/ARka_jiaotong_X.
        StringBuilder tempstringb = new StringBuilder();
        tempstringb.Append("ARka_20170815");
        tempstringb.Append(typename);
        tempstringb.Append(typename);
        tempstringb.Append("_");
        tempstringb.Append(t.Name);
        t.url = tempstringb.ToString();
    }
}
