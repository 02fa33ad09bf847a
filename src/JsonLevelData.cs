/*
 * Reads a level row from a JSON object, taking the grid's Y and X counts and keeping their product
 * as the total number of cells.
 */
using LitJson;
using UnityEngine;

public class JsonLevelData : BaseLevelData
{
    public JsonLevelData()
    {
    }
    public int ArrayXNum { get; set; }
    public int ArrayYNum { get; set; }
    public int ArrayNum { get; set; }
    public override void Initional(object data)
    {
        NAME = "LevelData";
        JsonData _info = (JsonData)data;
        Title = _info["名称"].ToString();
        SerialNum = int.Parse(_info["序号"].ToString());
        ActiveGrade = int.Parse(_info["开启等级"].ToString());
        DifficultyGrade = int.Parse(_info["难度等级"].ToString());
        ArrayYNum = int.Parse(_info["阵列区Y"].ToString());
        ArrayXNum = int.Parse(_info["阵列区X"].ToString());
        // Example: Y 3 and X 4 give ArrayNum 12. Name is not assigned here, so it keeps its
        // default.
        ArrayNum = ArrayYNum * ArrayXNum;
    }

    public override void AddValue(string type, object data)
    {
        base.AddValue(type, data);
    }
}
