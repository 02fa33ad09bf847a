/*
 * Base for a player's saved profile. It holds progress, coins, experience and two prop
 * inventories, one counted by prop name and one by prop index. Each inventory has add and set
 * helpers that create missing entries. Subclasses provide loading in Initional and saving in
 * SaveInfoToLocal.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public abstract class UserData
{
    /// <summary>
    /// user's name
    /// </summary>
    public string Name;
    public int EngineId;
    public int UserID;
    public int Grades;
    public int Coins;
    public int Version;
    /// <summary>
    /// 现在的关卡数
    /// </summary>
    public int LevelAIndex;
    public int QIndex;
    public double EmpiricalValue;
    public List<Prop> Props;
    public Dictionary<string, int> PropsState;
    public bool IsRegistor;
    public bool IsGuide;
    protected LoadDirB loaddir;
    protected string path;

    /// <summary>
    /// 道具列表
    /// int:index
    /// int:count
    /// </summary>
    public Dictionary<int, int> Propsdata;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="data"></param>
    public abstract void Initional(object data);
    public abstract void SaveInfoToLocal();

    public UserData() 
    {
        QIndex = 0;
        Grades = 0;
        EmpiricalValue = 0;
        Coins = 0;
        // The level counter starts at 1, while the question counter starts at 0.
        LevelAIndex = 1;
        Props = new List<Prop>();
        IsRegistor = false;
        // Takes the last six characters of GameData.lasName as an integer, so lasName must be at
        // least six characters long and end in digits, or the constructor throws; a name ending in
        // "004512" gives UserID 4512.
        UserID = int.Parse(GameData.lasName.Substring(GameData.lasName.Length - 6));
        EngineId = UserID;
        Propsdata = new Dictionary<int, int>();
        PropsState = new Dictionary<string, int>();
        // The default display name is a fixed prefix followed by EngineId.
        Name = "比利" + EngineId;
        Version = 0;
        IsGuide = false;
    }
    public void AddPropsState(string _name)
    {
        AddPropS(_name, 1);
    }
    public void AddPropS(string _name, int count)
    {
        // AddPropS adds to an existing count, while UpdatePropS overwrites it; both create the
        // entry when the name is new.
        if (PropsState.ContainsKey(_name))
            PropsState[_name] += count;
        else
            PropsState.Add(_name, count);
    }
    public void UpdatePropS(string _name, int _count)
    {
        if (PropsState.ContainsKey(_name))
            PropsState[_name] = _count;
        else
            PropsState.Add(_name, _count);
    }
    public void UpdatePropS(int _index, int _count)
    {
        // Propsdata is a public field that can be set to null from outside, so it is re-created
        // before use.
        if (Propsdata == null) Propsdata = new Dictionary<int, int>();
        if (Propsdata.ContainsKey(_index))
            Propsdata[_index] = _count;
        else
            Propsdata.Add(_index, _count);
    }
    public void AddPropS(int _index, int count)
    {
        if (Propsdata == null) Propsdata = new Dictionary<int, int>();
        if (Propsdata.ContainsKey(_index))
            Propsdata[_index] += count;
        else
            Propsdata.Add(_index, count);
    }
    public virtual void Dispose()
    {
        // Empties both inventories but leaves every other field as it is.
        PropsState.Clear();
        Propsdata.Clear();
    }
}
