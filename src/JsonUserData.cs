/*
 * Loads the local user record from a JSON file at the given path into the UserData fields. When no
 * file exists, it writes a fresh one from the current fields.
 */
using LitJson;
using System.Text;
using UnityEngine;
/// <summary>
/// 本地用户数据
/// </summary>
public class JsonUserData : UserData
{
	public JsonUserData()
    {
    }

    public override void Initional(object data)
    {
        string p = (string)data;
        // The path needs at least one '/'. For example, "save/user.json" splits into the directory
        // "save" and the file "user.json"; with no '/' the index is -1 and Substring throws.
        int index = p.LastIndexOf("/");
        string dirname = p.Substring(0, index);
        string filename = p.Substring(index + 1, p.Length - index - 1);
        path = p;
        this.loaddir = new LoadDir(dirname);
        this.loaddir.loadRes<LoadFile>(filename);
        if (this.loaddir.IsFileExist(filename))
        {
            string fs = (string)this.loaddir.loadsingleObj<LoadObjTxt>(filename, filename);
            Debug.Log(fs);
            JsonData jn = JsonMapper.ToObject(fs);
            Name = jn["Name"].ToString();
            // Each number goes through ToString and Parse, so a non-numeric value makes Parse
            // throw.
            EngineId = int.Parse(jn["EngineId"].ToString());
            UserID = int.Parse(jn["UserID"].ToString());
            Grades = int.Parse(jn["Grades"].ToString());
            EmpiricalValue = double.Parse(jn["EmpiricalValue"].ToString());
            Coins = int.Parse(jn["Coins"].ToString());
            JsonData props = jn["Props"];
            int propcount = props.Count;
            for (int n = 0; n < propcount; n++)
            {
            }
            Debug.Log("Props" + this.Props.Count);
        }
        else
        {
            // With no file yet, the default fields are serialized and, if that yields any text,
            // saved so the next run finds the file.
            string jsonstr = JsonMapper.ToJson(this);
            if (string.IsNullOrEmpty(jsonstr))
            {
                return;
            }
            this.SaveInfoToLocal();
        }
    }

    public override void SaveInfoToLocal()
    {
        string jsonstr = JsonMapper.ToJson(this);

        byte[] bytes = Encoding.UTF8.GetBytes(jsonstr);
        // Serializes the whole object with LitJson and writes the UTF-8 bytes to the path stored
        // by Initional.
        ConfigTable.WriteLocal(bytes, 0, path);
    }
}
