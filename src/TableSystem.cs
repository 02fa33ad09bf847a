/*
 * Owns one instance of each configuration table, loads each from its resource folder in Init, and
 * routes lookups by table name. GETTableData and GETTableDatas take the table name first and pass
 * the remaining arguments on unchanged. GetTableCount, GetObjFromIndex and GetTCtrl choose a table
 * the same way, and GetQIDiffitulty narrows one theme's questions to one difficulty. Init must run
 * before any lookup, because every table field is null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class TableSystem : ISystem
{
    public TableSystem()
    {
        NAME = "TableSystem";
    }

    /// <summary>
    /// These fields are null before Init and again after Dispose, so a lookup at either time throws
    /// NullReferenceException.
    /// </summary>
    IconT icontable;
    QuestionT questiontable;
    IconPosT iconpostable;
    LevelT leveltable;
    EmpiriticalT  empiriticaltable;
    NewUserQTC newUserQTC;
    /// <summary>
    /// propT is the only table exposed as a property, and its private setter leaves Init and
    /// Dispose as the only places that replace it.
    /// </summary>
    public PropT propT { get; private set; }
    /// <summary>
    /// Tables load one after another. If one throws while parsing, the tables after it are never
    /// created or loaded.
    /// </summary>
    public override void Init()
    {
        icontable = new IconT();
        questiontable = new QuestionT();
        iconpostable = new IconPosT();
        leveltable = new LevelT();
        empiriticaltable = new EmpiriticalT();
        propT = new PropT();
        newUserQTC = new NewUserQTC();
        icontable.Initional("Config/Icons");
        questiontable.Initional("Config/Question");
        iconpostable.Initional("Config/IconPosConfig"); 
        leveltable.Initional("Config/LevelConfig");
        empiriticaltable.Initional("Config/exp");
        propT.Initional("Config/PropT");
        // This table is reachable only through GetTCtrl; the other lookup switches do not route
        // its name.
        newUserQTC.Initional("Config/NewUserQuestions");
    }

    public override void Dispose()
    {
        // Dispose only drops the references; it calls nothing on the tables.
        icontable = null;
        questiontable = null;
        iconpostable = null;
        leveltable = null;
        empiriticaltable = null;
        propT = null;
    }

    /// <summary>
    /// 得到表的数据
    /// </summary>
    /// <param name="dat">第一个参数为表的名字，后面的参数与各表对应</param>
    /// <returns></returns>
    public object GETTableData(params object[] dat)
    {
        // dat needs at least one element, and the first must be a string table name: an empty call
        // throws on dat[0], and a non-string throws on the cast.
        string st = (string)dat[0];
        // Example: ("QuestionT", 3) gives infos {3}, which is handed to the question table.
        object[] infos = new object[dat.Length-1];
        for(int i=0;i<infos.Length;i++)
        {
            infos[i] = dat[i+1];
        }
        switch (st)
        {
            case "IconT":
                {
                    return icontable.GetSingleObj(infos);
                }
            case "QuestionT":
                {
                    return questiontable.GetSingleObj(infos);
                }
            case "IconPosT":
                {
                    return iconpostable.GetSingleObj(infos);
                }
            case "EmpiriticalT":
                {
                    return empiriticaltable.GetSingleObj(infos);
                }
            case "LevelT":
                {
                    return leveltable.GetSingleObj(infos);
                }
            case "PropT":
                {
                    return propT.GetSingleObj(infos);
                }
            // An unknown name, including "NewUserQTC", gives null.
            default:
                return null;
                
        }
    }

    /// <summary>
    /// Works like GETTableData but returns every matching row as an array.
    /// </summary>
    public object[]  GETTableDatas(params object[] dat)
    {
        string st1 = (string)dat[0];
        object[] infos = new object[dat.Length - 1];
        for (int i = 0; i < infos.Length; i++)
        {
            infos[i] = dat[i + 1];
        }
        switch (st1)
        {
            case "IconT":
                {
                    return icontable.GetMuticalObj(infos);
                }
            case "QuestionT":
                {
                    // For questions, exactly one boxed int theme index returns that theme's rows;
                    // any other argument count gives null.
                    return questiontable.GetMuticalObj(infos);
                }
            case "IconPosT":
                {
                    return iconpostable.GetMuticalObj(infos);                    
                }
            case "EmpiriticalT":
                {
                    return empiriticaltable.GetMuticalObj(infos);
                }
            case "LevelT":
                {
                    return leveltable.GetMuticalObj(infos);
                }
            case "PropT":
                {
                    return propT.GetMuticalObj(infos);
                }
            default:
                    return null;
        }
    }
    /// <summary>
    /// 获取表的数数量
    /// </summary>
    /// <param name="_name">表的名称</param>
    /// <returns>返回表的总数量</returns>
    public int GetTableCount(string _name)
    {
        switch (_name)
        {
            case "IconT":
                {
                    return icontable.GetTableCount();
                }
            case "QuestionT":
                {
                    return questiontable.GetTableCount();
                }
            case "IconPosT":
                {
                    return iconpostable.GetTableCount();
                }
            case "EmpiriticalT":
                {
                    return empiriticaltable.GetTableCount();
                }
            case "LevelT":
                {
                    return leveltable.GetTableCount();
                }
            case "PropT":
                {
                    return propT.GetTableCount();
                }
                // -1 is returned for an unknown table name.
                default: return -1;
        }
    }

    /// <summary>
    /// Fetches a row by position from the named table; an unknown name gives null.
    /// </summary>
    public object GetObjFromIndex(string _name,int _index)
    {
        switch (_name)
        {
            case "IconT":
                {
                    return icontable.GetObjFromIndex(_index);
                }
            case "QuestionT":
                {
                    return questiontable.GetObjFromIndex(_index);
                }
            case "IconPosT":
                {
                    return iconpostable.GetObjFromIndex(_index);
                }
            case "EmpiriticalT":
                {
                    return empiriticaltable.GetObjFromIndex(_index);
                }
            case "LevelT":
                {
                    return leveltable.GetObjFromIndex(_index);
                }
            case "PropT":
                {
                    return propT.GetObjFromIndex(_index);
                }
            default: return null;
        }
    }

    /// <summary>
    /// 取得符合题目难度的题目数据
    /// </summary>
    /// <param name="data">主题</param>
    /// <param name="diffy">题目难度</param>
    /// <returns></returns>
    public object[] GetQIDiffitulty(object data,int diffy)
    {
        List<object> templist = new List<object>();
        // data is passed as the only argument, so it must be a boxed int theme index.
        object[] temps = questiontable.GetMuticalObj(data);
        // Returns null when the theme has no questions, but an empty array when the theme has
        // questions and none match the difficulty.
        if (temps == null || temps.Length == 0) return null;
        for (int i = 0; i < temps.Length; i++)
        {
            
            QuestionsData quedata = (QuestionsData)temps[i];
            // Example: a theme with difficulties 1, 2 and 2 and diffy 2 returns the two rows of
            // difficulty 2.
            if (quedata.difficulty == diffy)
            {
                templist.Add(quedata);
            }
        }
        return templist.ToArray();
    }

    /// <summary>
    /// Returns the table object itself, so callers can use members beyond these lookups; this is
    /// the only route to the new-user question table.
    /// </summary>
    public BaseTableCtrl GetTCtrl(string _name)
    {
        switch (_name)
        {
            case "IconT":
                return icontable;
            case "QuestionT":
                return questiontable;
            case "IconPosT":
                return iconpostable;
            case "EmpiriticalT":
                return empiriticaltable;
            case "LevelT":
                return leveltable;
            case "PropT":
                return propT;
            case "NewUserQTC":
                return newUserQTC;
            default:
                return null;
        }
    }

    #region WHILE_GAMEPLAYING
    private static Dictionary<string, int> et;
    #endregion
    #region WHILE_INTERFACEPLAYING
    private static Dictionary<string, int> eu;
    #endregion
    #region WHILE_PROPING
    private static Dictionary<string, int> ew;
    #endregion
    #region WHILE_INTERFACE
    private static Dictionary<string, int> ey;
    #endregion
    #region WHILE_GAMEIN
    private static Dictionary<string, int> ez;
    #endregion

}
