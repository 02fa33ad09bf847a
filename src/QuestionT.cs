/*
 * Builds the question table from a folder of XML resources. Each file is parsed, and every child
 * element of its root becomes one row of the generic row type, keyed by the row's Name. Each row
 * is also given its source path, the root's title attribute and its numeric id. GetMuticalObj
 * later matches that id to return every question of one theme.
 */
using UnityEngine;
using System.Xml;
using LitJson;
using System.Collections.Generic;
using DG.Tweening;

public class QuestionT : IBaseTable {
    public QuestionT()
    {
        NAME = "QuestionT";
    }
    public override void Initional(object data)
    {
        Initional<XmlQuestionData>(data);
    }
    protected override void Initional<T>(object data)
    {
        loaddir = new LoadDirRes((string)data);
        loaddir.loadReses();
        List<string> files = loaddir.files;
        for (int j = 0; j < files.Count; j++)
        {
            string xmltext = loaddir.loadsingleObj<LoadObjTxt>(files[j], files[j]).ToString();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmltext);
            XmlElement root = doc.DocumentElement;
            string _title = root.GetAttribute("title");
            // int.Parse throws on a missing or non-numeric id attribute, so one bad file stops the
            // rest of the load.
            int _index = int.Parse(root.GetAttribute("id"));
            foreach (XmlElement element in root.SelectNodes("*"))
            {
                T t = new T();
                t.Initional(element);
                // Name can only be read after Initional has filled the row; GetValue looks it up
                // case-insensitively among public instance members.
                string _name = (string)t.GetValue("Name", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                t.AddValue("url", (string)data + "/" + files[j]);
                t.AddValue("Title", _title);
                t.AddValue("TitleIndex", _index);
                // The first row with a given Name is kept and later rows with that Name are
                // dropped, but every name is still appended to keys, so keys can hold duplicates
                // and be longer than items.
                if (!items.ContainsKey(_name))
                {
                    items[_name] = t;
                }
                keys.Add(_name);
            }
        }
    }

    public override object[] GetMuticalObj(params object[] data)
    {
        if (data.Length == 1)
        {
            return GetMuticalObj1(data[0]);
        }
        return null;
    }

    object[] GetMuticalObj1(object data)
    {
        // The caller must pass a boxed int theme index, or this cast throws; the rows must be
        // QuestionsData or a subclass, or the cast below throws.
        int titleindex = (int)data;
        List<object> tempobjs = new List<object>();
        foreach (object obj in items.Keys)
        {
            
            QuestionsData quesdat = (QuestionsData)items[obj];
            if(quesdat.TitleIndex == titleindex)
            {
                
                tempobjs.Add(quesdat);
            }
        }
        // When no row has the theme index, this returns an empty array rather than null.
        return tempobjs.ToArray();
    }

}
