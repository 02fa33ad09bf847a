/*
 * Stores UserData as an XML file. Initional records the file path and, if the file exists, reads
 * every field back, writing the document out again when the isw flag ends true. If there is no
 * file, it creates one from the current values. SaveInfoToLocal rebuilds the whole document from
 * the fields and overwrites the file.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;

public class XmlUserData : UserData
{
    #region Function
    public XmlUserData() : base()
    {

    }

    public override void Initional(System.Object data)
    {
        string url = (string)data;
        // The path is split at its last '/', so "/data/UserData.xml" gives dir "/data" and name
        // "UserData.xml".
        int index = url.LastIndexOf("/");
        string dir = url.Substring(0, index);
        string name = url.Substring(index + 1, url.Length - index - 1);
        path = url;
        loaddir = new LoadDir(dir);
        loaddir.loadRes<LoadFile>(name);
        bool exist = loaddir.IsFileExist(name);
        if (exist)
        {
            string fileData = (string)loaddir.loadsingleObj<LoadObjTxt>(name, name);
            Debug.Log(fileData);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(fileData);
            XmlElement xmlElement = xmlDocument.DocumentElement;

            bool isw = false;
            // isw is shared by ref across every GetXmlNode call and decides below whether the file
            // is rewritten. Each call passes the field's current value as its default.
            Name = XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement,
                   "Name", Name).InnerText;
            EngineId = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "EngineId",
                EngineId.ToString()).InnerText);
            UserID = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "UserID",
                UserID.ToString()).InnerText);
            Grades = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "Grades",
                Grades.ToString()).InnerText);
            QIndex = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "QIndex",
                QIndex.ToString()).InnerText);
            // Version and LevelAIndex are floored at 1 even when the file holds 0.
            Version = Mathf.Max(1, int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "Version",
                Version.ToString()).InnerText));
            LevelAIndex = Mathf.Max(1, int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "LevelAIndex",
                LevelAIndex.ToString()).InnerText));//获取A界面任务索引
            EmpiricalValue = double.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "EmpiricalValue",
                EmpiricalValue.ToString()).InnerText);
            Coins = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "Coins",
                Coins.ToString()).InnerText);
            IsGuide = bool.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "IsGuide",
                IsGuide.ToString()).InnerText);
            XmlElement xmlProps = XmlTool.GetXmlNode(ref isw, xmlDocument, xmlElement, "PropsState", string.Empty);
            // Index keys and name keys are paired by position, since UserSystem.Init adds a name
            // key and an index key together for each prop. Each entry is read from a Prop<index>
            // element with a default count of 0, and the count goes into both dictionaries.
            List<int> key = new List<int>(Propsdata.Keys);
            List<string> Sprops = new List<string>(PropsState.Keys);
            for (int i = 0; i < Mathf.Max(Sprops.Count, key.Count); i++)
            {
                XmlElement PropsData = XmlTool.GetXmlNode(ref isw, xmlDocument, xmlProps, "Prop" + key[i].ToString(),
                                                           string.Empty);
                int num = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, PropsData, "number",
                                     (0).ToString()).InnerText);
                int pindex = int.Parse(XmlTool.GetXmlNode(ref isw, xmlDocument, PropsData, "INDEX",
                                     key[i].ToString()).InnerText);
                string pname = XmlTool.GetXmlNode(ref isw, xmlDocument, PropsData, "NAME",
                                                       Sprops[i]).InnerText;
                // The NAME and INDEX read from the file, not the loop keys, choose which entries
                // receive the count.
                PropsState[pname] = num;
                Propsdata[pindex] = num;
            }
            if (isw)
            {
                xmlDocument.Save(path);
            }
        }
        else
        {
            // A missing file is created from the defaults already set.
            SaveInfoToLocal();
        }
    }
    public override void SaveInfoToLocal()
    {
        XmlDocument xmlDocument = new XmlDocument();
        XmlElement xmlElement = XmlTool.NewXmlNode(xmlDocument, xmlDocument, "root", string.Empty);
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "Version", Version.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "Name", Name);
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "EngineId", EngineId.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "UserID", UserID.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "Grades", Grades.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "LevelAIndex", LevelAIndex.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "EmpiricalValue", EmpiricalValue.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "Coins", Coins.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "QIndex", QIndex.ToString());
        XmlTool.NewXmlNode(xmlDocument, xmlElement, "IsGuide", IsGuide.ToString());

        XmlElement xmlPropElement = XmlTool.NewXmlNode(xmlDocument, xmlElement, "PropsState", string.Empty);
        // Each prop becomes a Prop<index> element holding number, NAME and INDEX, using the same
        // position pairing as Initional. Index 2 named A with count 5 gives Prop2 containing 5, A
        // and 2.
        List<int> key = new List<int>(Propsdata.Keys);
        List<string> Sprops = new List<string>(PropsState.Keys);
        for (int i = 0; i < Sprops.Count; i++)
        {
            XmlElement PropData = XmlTool.NewXmlNode(xmlDocument, xmlPropElement, "Prop" + key[i].ToString(),
                                                       string.Empty);
            XmlTool.NewXmlNode(xmlDocument, PropData, "number",
                                PropsState[Sprops[i]].ToString());
            XmlTool.NewXmlNode(xmlDocument, PropData, "NAME",
                                Sprops[i]);
            XmlTool.NewXmlNode(xmlDocument, PropData, "INDEX",
                                key[i].ToString());
        }
        // The whole file is replaced on every save.
        xmlDocument.Save(path);
    }

    #endregion
}
