/*
 * Holds icon layout rows read from JSON. Each row gives the answer spec, the layout group index,
 * the icon size spec, grid coordinates and whether the slot is an answer; the size spec is split
 * into width and height.
 */
using System;
using LitJson;

public class IconPosData : IData
{
    public IconPosData()
    {
    }

    public string Name { get; set; }
    public string ansGroupsName { get; set; }
    public string iconSizeName { get; set; }
    public int GroupIndex { get; set; }
    public int PosXIndex { get; set; }
    public int PosYIndex { get; set; }
    public int SizeX { get; set; }
    public int SizeY { get; set; }

    public bool IsAnswer;

    public override void Initional(object data)
    {
        NAME = "IconPosData";
        JsonData _info = (JsonData)data;
        ansGroupsName = _info["答案规格"].ToString();
        GroupIndex = int.Parse(_info["组合方式序号"].ToString());
        iconSizeName = _info["图标规格"].ToString();
        PosXIndex = int.Parse(_info["X坐标"].ToString());
        PosYIndex = int.Parse(_info["Y坐标"].ToString());
        // bool.Parse accepts only "true" or "false" in any letter case; any other text throws.
        IsAnswer = bool.Parse(_info["是否是答案"].ToString());
        // The size spec must look like "X*Y": "2*3" gives SizeX 2 and SizeY 3. Without a '*',
        // sizeArry[1] throws.
        string[] sizeArry = iconSizeName.Split('*');
        SizeX = int.Parse(sizeArry[0]);
        SizeY = int.Parse(sizeArry[1]);
        // Name joins the answer spec, group index and size spec: "A", 1 and "2*3" give "A12*3".
        // Rows that share all three get the same Name.
        Name = ansGroupsName + GroupIndex.ToString() + iconSizeName;
    }

    public override void AddValue(string type, object data)
    {
        base.AddValue(type, data);
    }
}
