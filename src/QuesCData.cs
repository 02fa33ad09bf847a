/*
 * Extends the XML question row with per-question logic values. It reads every base attribute
 * first, then the question index, icon count, theme index, prop count and fly time, each parsed as
 * an int.
 */
using System.Xml;
using LitJson;

/// <summary>
/// 问答逻辑数据，用来指定哪些
/// </summary>
public class QuesCData : XmlQuestionData
{
    public QuesCData()
    {
    }
    public int propcount { get; set; }
    public int QuesttionIndex { get; set; }
    public int IconCount { get; set; }
    public int IconFlyTime { get; set; }
    public override void Initional(object data)
    {
        base.Initional(data);
        NAME = "XmlQuestionData";
        XmlElement _infoin = (XmlElement)data;
        QuesttionIndex = int.Parse(_infoin.GetAttribute("QuesttionIndex"));
        IconCount = int.Parse(_infoin.GetAttribute("IconCount"));
        // The theme index comes from the element itself here; a later AddValue with "TitleIndex"
        // would replace it.
        TitleIndex = int.Parse(_infoin.GetAttribute("TitleIndex"));
        propcount = int.Parse(_infoin.GetAttribute("propcount"));
        IconFlyTime = int.Parse(_infoin.GetAttribute("flytimer"));
    }
}
