/*
 * Question table built from every XML file in a directory, one root element per file.
 * InitOptionTable copies each root's title attribute and numeric id attribute onto the entry as
 * Title and TitleIndex. Entries are sorted by indexed, then TitleIndex, then difficulty.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System;

public class QuestionTHandle : BaseTable<XmlQuestionData>
{
    public QuestionTHandle(string url) : base(url)
    {
    }
    protected override void KeySort()
    {
        // Each later key breaks ties in the one before it. Two entries with equal indexed and
        // TitleIndex are ordered by difficulty alone.
        keys.Sort(new Comparison<object>((x, y) => { 
            int c = ((QuestionsData)x).indexed.CompareTo(((QuestionsData)y).indexed);
            if (c == 0) c = ((QuestionsData)x).TitleIndex.CompareTo(((QuestionsData)y).TitleIndex);
            if (c == 0) c = ((QuestionsData)x).difficulty.CompareTo(((QuestionsData)y).difficulty);
            return c;
        }));
    }

    protected override List<IEnumerable> LoadRes(string url)
    {
        List<IEnumerable> list = new List<IEnumerable>();

        loaddir = new LoadDirRes(url);
        loaddir.loadReses();
        List<string> files = loaddir.files;
        for (int i = 0; i < files.Count; i++)
        {
            string text = (loaddir.loadsingleObj<LoadObjTxt>(files[i], files[i])).ToString();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            XmlElement root = doc.DocumentElement;
            list.Add(root);
        }

        return list;
    }

    protected override void InitOptionTable(object data, XmlQuestionData t)
    {
        XmlElement xmlelem = (XmlElement)data;
        string title = xmlelem.GetAttribute("title");
        // int.Parse throws FormatException when id is missing or not an integer, because
        // GetAttribute then returns an empty or non-numeric string.
        int tindex = int.Parse(xmlelem.GetAttribute("id"));
        t.TitleIndex = tindex;
        t.Title = title;
    }

}
