/*
 * Holds experience-grade rows, one per grade, read from JSON fields or from XML attributes. The
 * grade number is also stored as text in Name, so a grade can be looked up by its string form.
 */
using System.Collections;
using System.Xml;
using LitJson;

public class EmpData : IData
{
    public EmpData()
    {
    }
    public int Grade { get; set; }
    public int RewardCoins { get; set; }
    public double UpNeedEmpirical { get; set; }
    public double AllEmpirical { get; set; }
    public int RewardPropsNum { get; set; }
    public ArrayList RewardProps { get; set; }
    public string Name { get; set; }
    public override void Initional(object data)
    {
        NAME = "EmpData";
        JsonData _info = (JsonData)data;
        Grade = int.Parse(_info["等级"].ToString());
        RewardCoins = int.Parse(_info["升级奖励金币"].ToString());
        RewardPropsNum = int.Parse(_info["升级奖励道具数量"].ToString());
        AllEmpirical = double.Parse(_info["达成总经验"].ToString());
        Name = Grade.ToString();
        // Only the count of reward props is read; the list starts empty and is not filled here.
        RewardProps = new ArrayList();
    }
}

public class XmlEmpData : EmpData
{
    public XmlEmpData()
    {
    }

    public override void Initional(object data)
    {
        XmlElement _info = (XmlElement)data;
        NAME = "XmlEmpData";
        Grade = int.Parse(_info.GetAttribute("grade"));
        RewardCoins = int.Parse(_info.GetAttribute("coins"));
        RewardPropsNum = int.Parse(_info.GetAttribute("propnum"));
        AllEmpirical = double.Parse(_info.GetAttribute("exp"), System.Globalization.CultureInfo.InvariantCulture);
        // Unlike the JSON variant, this does not create a RewardProps list, so it stays null for
        // XML rows.
        Name = Grade.ToString();
    }
}
