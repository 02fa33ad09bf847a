/*
 * Icon rows are read either from an XML element (name and number) or from a JSON object (theme,
 * name, number, width, height). Both share a base that turns the source path it receives through
 * AddValue into a resource path built from the file name and the icon Name.
 */
using System;
using System.Xml;
using LitJson;

public class BaseIconData : IData
{
    public BaseIconData()
    {
    }
    public int indexed { get; set; }
    public string Title { get; set; }
    public string url { get; set; }
    public string Name { get; set; }

    public override  void AddValue(string type, object data)
    {
        base.AddValue(type, data);
        // Example: data "Config/Icons/animal" gives Title "animal", and url becomes the fixed
        // prefix, then "ARka_animal/ARka_animal_", then Name. Name must already be set by
        // Initional, or the path ends without it.
        if (type == "url")
        {
            string urlr = (string)data;
            int lastid = urlr.LastIndexOf("/");
            // This local Title hides the property, so the Title property is left unchanged. With
            // no slash, lastid is -1 and the whole string is used.
            string Title = urlr.Substring(lastid + 1, urlr.Length - 1 - lastid);
            url = "ARka_20170815/ARka_" + Title + "/ARka_" + Title + "_"+ Name;
        }
    }
}

public class XmlIconData : BaseIconData
{
    public XmlIconData()
    {
    }
    public override void Initional(object data)
    {
        NAME = "XmlIconData";
        XmlElement _info = (XmlElement)data;
        Name = _info.GetAttribute("name");
        indexed = int.Parse(_info.GetAttribute("number"));
    }
}

public class JsonIconData : BaseIconData
{
    public JsonIconData()
    {
    }
    public int width { get; set; }
    public int height { get; set; }
    public override void Initional(object data)
    {
        NAME = "IconData";
        JsonData _info = (JsonData)data;
        Title = _info["主题"].ToString();
        Name = _info["名称"].ToString();
        indexed = int.Parse(_info["编号"].ToString());
        width = int.Parse(_info["长"].ToString());
        height = int.Parse(_info["高"].ToString());
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
