/*
 * Holds prop rows read from XML attributes: serial number, name, description, two Y/N flags and a
 * numeric config value. The resource path is built from the serial number.
 */
using System.Xml;
using LitJson;
public class PropData:IData
{
    public PropData()
    {
    }
    public int SerialNum { get; set; }
    public string Name { get; set; }
    public string content { get; set; }
    public string url { get; set; }
    public bool IsSingle { get; set; }
    public bool IsRemote { get; set; }
    public double ConfigValue { get; set; }

    public override void Initional(object data)
    {
        NAME = "PropData";
        XmlElement _infoin = (XmlElement)data;
        SerialNum = int.Parse(_infoin.GetAttribute("SerialNum"));
        Name = _infoin.GetAttribute("Name");
        content = _infoin.GetAttribute("content");
        // Only the exact value "Y" sets the flag; "y", "N" or a missing attribute all give false.
        IsSingle = _infoin.GetAttribute("IsSingle") == "Y";
        IsRemote = _infoin.GetAttribute("IsRemote") == "Y";
        ConfigValue = double.Parse(_infoin.GetAttribute("ConfigValue"), System.Globalization.CultureInfo.InvariantCulture);
        // Example: SerialNum 3 gives a path ending in "daoju_3".
        url = "ARka_20170815/daoju_" + SerialNum.ToString();
    }
}
