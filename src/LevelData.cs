/*
 * Holds level rows. The shared base keeps the name, title, serial number, unlock grade and
 * difficulty, and the XML variant also reads a minimum and maximum timer as doubles.
 */
using System.Xml;
using LitJson;
using UnityEngine;

public class BaseLevelData:IData
{
    public BaseLevelData()
    {
    }
    public string Name { get; set; }
    public string Title { get; set; }
    public int SerialNum { get; set; }
    public int ActiveGrade { get; set; }
    public int DifficultyGrade { get; set; }
}
public class XmlLevelData : BaseLevelData
{
    public XmlLevelData()
    {
    }
    public double mintimer { get; set; }
    public double maxtimer { get; set; }
    public override  void Initional(object data)
    {
        NAME = "LevelData";
        XmlElement _info = (XmlElement)data;
        Title = _info.GetAttribute("name");
        // The number attribute becomes both the Name and, once parsed, SerialNum, so it must be an
        // integer string; the name attribute goes to Title.
        Name = _info.GetAttribute("number");
        SerialNum = int.Parse(Name);
        ActiveGrade = int.Parse(_info.GetAttribute("activegrade"));
        DifficultyGrade = int.Parse(_info.GetAttribute("difficulty"));
        mintimer = double.Parse(_info.GetAttribute("mintimer"), System.Globalization.CultureInfo.InvariantCulture);
        maxtimer = double.Parse(_info.GetAttribute("maxtimer"), System.Globalization.CultureInfo.InvariantCulture);
    }

}
