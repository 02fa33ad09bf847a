/*
 * Loads a level XML file into a table from level number to field name and value, answers equality
 * checks against it and writes it back as XML. Initional must run first: it opens the file through
 * LoadDir and stores the path that SaveInfoToLocal writes to.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using UnityEngine;
//关卡配置管理系统
public class LevelConfig
{
    //关卡编号 映射 字段名与值
    private Dictionary<int, Dictionary<string, object>> map;
    private LoadDirB loaddir;
    private string path;
    //构造方法
   
    public LevelConfig()
    {
        map = new Dictionary<int, Dictionary<string, object>>();
    }
    public void AddMap(int num, string type,string value)
    {
        if (!map.ContainsKey(num))
        {
            map.Add(num, new Dictionary<string, object>());
        }
        // A repeated field name for the same level overwrites the earlier value.
        map[num][type] = value;
    }

    
    public void Initional(object data)
    {
        string _data = (string)data;

        // Splits at the last "/", e.g. "Config/level.txt" gives directory "Config" and file
        // "level.txt"; a path without "/" makes Substring throw.
        int index = _data.LastIndexOf("/");
        string _file = _data.Substring(0, index);
        string _name = _data.Substring(index + 1, _data.Length - index - 1);
        path = _data;
        loaddir = new LoadDir(_file);
        loaddir.loadRes<LoadFile>(_name);
        if (loaddir.IsFileExist(_name))
        {
            // The old table is cleared only when the file exists; otherwise it is kept.
            map.Clear();
             //加载对应的文件里面的数据
            string txt = (string)loaddir.loadsingleObj<LoadObjTxt>(_name,_name);
            StringReader sr = new StringReader(txt);
			Debug.Log(txt);
            XDocument xddata = XDocument.Load(sr);

            XElement xe = xddata.Root;

            //加载资源
            foreach(XElement number in xe.Elements())
            {
                // Each child of the root is one level and needs a numeric id attribute, or
                // int.Parse throws; its child elements become the fields.
                int num = int.Parse(number.Attribute("id").Value);
                foreach (XElement element in number.Elements())
                {
                    AddMap(num, element.Name.LocalName, element.Value);
                }
            }
        }
    }
 

    //将数据缓存文件同步到本地
    public void SaveInfoToLocal()
    {
        XDocument xd = new XDocument();
        //创建 LEVEL 根节点
        XElement info = new XElement("LEVEL");

        foreach (KeyValuePair<int, Dictionary<string, object>> number in map)
        {
            XElement element = new XElement("Number");
            element.SetAttributeValue("id",number.Key.ToString());
         
            //加入 level info的父节点,type是xml节点的名字,value是xml节点的内容 
            foreach (KeyValuePair<string, object> kv in number.Value)
            {
                element.SetElementValue(kv.Key,kv.Value.ToString());
            }

            info.Add(element);
        }
        xd.Add(info);
        //写入本地文件，以便在下次游戏开始的时候可以读取
        xd.Save(path);
    }

    public bool IsEquals(int num, string type, string value)
    {
        if (map.ContainsKey(num))
        {
            Dictionary<string, object> dic = map[num];
            // Values are compared with Equals, so for the stored strings this is an ordinal
            // content match.
            if (dic.ContainsKey(type) && dic[type].Equals(value))
                return true;
        }
        return false;
    }
}
