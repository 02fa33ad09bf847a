/*
 * Holds the player's profile and keeps it in step with a local XML file and a remote copy reached
 * through bmobm. Init registers every prop, loads the file, then registers and logs in. On login,
 * a higher local Version pushes local data up; otherwise remote data is pulled down. Game code
 * reads and changes grade, experience, coins, props and progress indexes. Save writes the file,
 * and when passed true it also bumps Version and uploads.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;

public class UserSystem : ISystem,NewUserQIndex {
    private UserData userdata;
    private TableSystem tableSystem;
    private BmobMgr bmobm;

    /*
     * CON
     * */
    public UserSystem() : base()
    {
        NAME = "UserSystem";
    }
    public UserSystem(TableSystem _tableSystem) : this()
    {
        tableSystem = _tableSystem;
    }
    //初始
    public override void Init()
    {
        bmobm = BmobMgr.Instance;
        userdata = new XmlUserData();
        int PCount = PropFactory.GetPropCount();
        // Each prop gets a name key and a 1-based index key with count 0 before the file is read,
        // so props absent from the file still exist. XmlUserData pairs these keys by position.
        for (int i = 0; i < PCount; i++)
        {
            string name = PropFactory.GetPropName(i + 1);

            if (!string.IsNullOrEmpty(name))
            {
                userdata.AddPropS(name, 0);
                userdata.AddPropS(i + 1, 0);
            }
        }
        userdata.Initional(Application.persistentDataPath + "/UserData.xml");
        ConnectServer();
    }
   private void ConnectServer()
    {
        try
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // login is passed as both callbacks, so whichever one UserRegist invokes, login
                // runs next. Nothing is attempted offline, and any exception here is caught and
                // dropped.
                bmobm.UserRegist(GameData.autoAccount, GameData.autoPassword, new System.Action(this.login), new System.Action(this.login));
            }
        }catch(Exception E)
        {

        }
    }
    //登录
    private void login()
    {
        bmobm.UserLogin(GameData.autoAccount, GameData.autoPassword, new Action(this.LoginFailed), new Action(this.LoginSuccess));
    }
    private void  LoginSuccess()
    {
        // Equal versions fall to the else branch, so the remote copy overwrites the local fields,
        // with level and version floored at 1.
        if (userdata.Version > bmobm.userData.version.Get())
        {
            UpdateInfo();
        }
        else
        {
            userdata.LevelAIndex = Mathf.Max(1, bmobm.userData.level.Get());
            userdata.Grades = bmobm.userData.grade.Get();
            userdata.Coins = bmobm.userData.coin.Get();
            userdata.EmpiricalValue = bmobm.userData.exp.Get();
            userdata.EngineId = int.Parse(GameData.lasName);
            userdata.UserID = userdata.EngineId;
            userdata.Version = Mathf.Max(1, bmobm.userData.version.Get());
            string strs = bmobm.userData.prop == null ? string.Empty : bmobm.userData.prop;
            // Remote props are index_count pairs joined by '-'. "2_5-3_1-" sets prop 2 to 5 and
            // prop 3 to 1. A piece that doesn't split into two parts, such as the trailing empty
            // one, or that has a non-numeric index is skipped.
            string[] strArrs = strs.Split('-');
            for (int i = 0; i < strArrs.Length; i++)
            {
                string[] ss = strArrs[i].Split('_');
                if (ss.Length != 2)
                {
                    continue;
                }
                int index = -1;
                bool success = int.TryParse(ss[0], out index);
                if (!success)
                {
                    continue;
                }
                userdata.UpdatePropS(PropFactory.GetPropName(index), int.Parse(ss[1]));
            }
            // false writes only the file, without bumping Version or uploading.
            Save(false);
        }
    }
    private void LoginFailed()
    {
        userdata.Name = bmobm.userData.name;
    }
    //更新服务器数据
    private void UpdateInfo()
    {
        try
        {
            // Nothing is uploaded while offline.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }
            bmobm.userData.name = this.userdata.Name;
            bmobm.userData.grade.Set(userdata.Grades);
            bmobm.userData.coin.Set(userdata.Coins);
            bmobm.userData.exp.Set((int)userdata.EmpiricalValue);
            bmobm.userData.version.Set(userdata.Version);
            bmobm.userData.level.Set(userdata.LevelAIndex);
            // Props are written in the same index_count- format that LoginSuccess parses, skipping
            // names with a negative index. Index 2 with count 5 adds "2_5-".
            StringBuilder props = new StringBuilder();
            foreach (var data in userdata.PropsState)
            {
                int index = PropFactory.GetPropIndex(data.Key);
                if (index < 0)
                {
                    continue;
                }
                props.Append(index.ToString());
                props.Append("_");
                props.Append(data.Value.ToString());
                props.Append("-");
            }
            bmobm.userData.prop = props.ToString();
            bmobm.updateData(null,null);
        }
        catch(Exception E)
        {
            
        }
    }
    #region  public
    //释放
    public override void Dispose()
    {
        userdata = null;
        tableSystem = null;
    }
    //获取姓名
    public string GetName()
    {
        if (userdata!=null)
        {
            return userdata.Name;
        }
        return string.Empty;
    }
    //获取等级
    public int GetGrade()
    {
        if (userdata!=null)
        {
            return userdata.Grades;
        }
        return -1;
    }
    //获取金币
    public int GetCoins()
    {
        if (userdata != null)
        {
            return userdata.Coins;
        }
        return -1;
    }
    /// <summary>
    /// Returns progress toward the next grade, 1 - t, which equals (exp - cur) / (next - cur). With
    /// cur 100, next 200 and 150 experience, t is 0.5 and so is the result. Grade 0 or below gives
    /// 0 and grade 100 or above gives 1. Both table rows are fetched before the grade check.
    /// </summary>
    public float GetEmpirical()
    {
        IData data = (IData)FindSisterManager.Instance.tableSystem.GETTableData(new object[] { "EmpiriticalT", userdata.Grades.ToString()});
        IData data2 = (IData)FindSisterManager.Instance.tableSystem.GETTableData(new object[] { "EmpiriticalT", (userdata.Grades + 1).ToString()});
        double curexp = 0;
        double nextexp = 0.001f;

        float t = 0;
        if (userdata.Grades <= 0)
        {
            t = 1;
        }
        else if (userdata.Grades >= 100)
        {
            t = 0;
        }
         else
        {
            Debug.Log("等级是" + userdata.Grades);
            curexp = (double) data.GetValue("AllEmpirical",System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            nextexp = (double)data2.GetValue("AllEmpirical", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            t = (float)((nextexp - userdata.EmpiricalValue) / (nextexp - curexp));
        }
        return (1 - t);
    }
    public bool IsGuide
    {
        get
        {
            // Reads false until userdata exists, and the setter saves at once.
            return userdata == null ? false : userdata.IsGuide;
        }
        set
        {
            if (userdata != null)
            {
                userdata.IsGuide = value;
                Save();
            }
        }
    }
    //获取道具
    public string[] GetPropsName()
    {
        // Returns null, not an empty array, when no props are registered.
        if (userdata.PropsState.Count > 0)
        {
            List<string> names = new List<string>(userdata.PropsState.Keys);
            return names.ToArray();
        }
        return null;
    }
    //获取道具数量
    public int GetPropNum(string _name)
    {
        if (userdata.PropsState.ContainsKey(_name))
        {
            return userdata.PropsState[_name];
        }
        // -1 marks a prop name that isn't registered.
        return -1;
    }
    //增加经验
    public void AddEmpiricalValue(float _value)
    {
        userdata.EmpiricalValue += _value;
        AddGrade(userdata.EmpiricalValue);
        // Save(true) bumps Version and uploads as well as writing the file.
        Save(true);
    }
    /// <summary>
    /// Only the row for the next grade is checked, so one call raises the grade by at most one,
    /// even if experience covers several levels. AddGradeEvent is dispatched on every call and
    /// carries null when no level was gained.
    /// </summary>
    public void AddGrade(System.Object data)
    {
        EmpData expdata = (EmpData)GameFacade.Instance.GETTableData(new object[] { "EmpiriticalT"
                    , (userdata.Grades + 1).ToString() });

        ArrayList CallBackData = null;
        if (expdata != null)
        {
            double exp = expdata.AllEmpirical;
            if (userdata.EmpiricalValue >= exp)
            {
                userdata.Grades++;
                int CoinsNum = expdata.RewardCoins;
                AddCoins(CoinsNum);
                CallBackData = AddGradeReward(expdata);
            }
            Debug.Log("AddGrade");
        }
        GameFacade.Instance.dispatchEvent("AddGradeEvent", new System.Object[] { CallBackData });
    }
    /// <summary>
    /// Builds the list ShowInfo reads: item 0 is the EmpData row, followed by RewardPropsNum prop
    /// names drawn from two distinct random indexes in 1..4.
    /// </summary>
    protected ArrayList AddGradeReward(EmpData reward)
    {
        int propcount = reward.RewardPropsNum;
        ArrayList list = new ArrayList();
        int seed = UnityEngine.Random.Range(1, 5);
        int seed2;
        while (true)
        {
            int candidate = UnityEngine.Random.Range(1, 5);
            if (candidate != seed)
            {
                seed2 = candidate;
                break;
            }
        }
        int propnum = 0;
        for (int i = 0; i < propcount; i++)
        {
            string prop;
            int pick = UnityEngine.Random.Range(1, 3);
            // The first pick is always seed and the second always seed2. From the third on, each
            // pick is seed or seed2 at even odds, so 4 props give seed, seed2, then two random
            // ones.
            if (propnum > 1)
            {
                if (pick == 1)
                {
                    prop = PropFactory.GetPropName(seed);
                    Debug.Log(seed + "oneprop" + prop);
                }
                else
                {
                    prop = PropFactory.GetPropName(seed2);
                    Debug.Log(seed2 + "twoprop" + prop);
                }
            }
            else
            {
                if (propnum == 0)
                {
                    prop = PropFactory.GetPropName(seed);
                }
                else
                {
                    prop = PropFactory.GetPropName(seed2);
                }
                propnum++;
            }
            userdata.AddPropsState(prop);
            list.Add(prop);
        }
        list.Insert(0, reward);
        GameFacade.Instance.PRefrash();//道具数量刷新
        GameFacade.Instance.dispatchEvent("ReafrashProp", null);//道具数量刷新
        return list;
    }
    //增加金币
    public void AddCoins(int _Coins)
    {
        userdata.Coins += _Coins;
        Save();
    }
    //增加道具
    public void AddProps(string _Prop)
    {
        userdata.AddPropsState(_Prop);
    }
    //更新角色姓名
    public void UpdateName(string _name)
    {
        userdata.Name = _name;
        Save();
    }
    //玩家第一次使用，完成注册
    public void UserRegistor(string _name, int userId)
    {
        // UpdateName saves once, and the file is saved again after the ID and flag are set.
        UpdateName(_name);
        userdata.UserID = userId;
        userdata.IsRegistor = true;
        Save();
    }
    //使用道具
    public void DelectProp(string prop)
    {
        if (!userdata.PropsState.ContainsKey(prop))
        {
            return;
        }
        int num = userdata.PropsState[prop];
        // The count is floored at 0, and unknown props are ignored.
        userdata.PropsState[prop] = Mathf.Max(0, num - 1);
        Save();
    }
    //保存
    public void Save(bool isupdateserver = false)
    {
        if (isupdateserver)
        {
            // Version is raised before UpdateInfo copies it, so the raised number is what gets
            // sent.
            userdata.Version++;
            UpdateInfo();
        }
        userdata.SaveInfoToLocal();
    }
    #region A界面获取解锁索引
    /// <summary>
    /// 获取读取到哪一个等级
    /// </summary>
    /// <returns></returns>
    public void SetALevel(int leveli)
    {
        // This setter doesn't save; the value reaches the file only on a later Save.
        userdata.LevelAIndex = leveli;
    }
    public int GetALevel()
    {
        return userdata.LevelAIndex;
    }
    #endregion
    #region Q界面获取解锁索引
    /// <summary>
    /// 获取读取到哪一个等级
    /// </summary>
    /// <returns></returns>
    public int GetQIndex()
    {
        return userdata.QIndex;
    }
    //记录进度
    public void SetQIndex(int _index)
    {
        // Not saved here either.
        userdata.QIndex = _index;
    }
    #endregion
    public int NewUserAnsNum
    {
        get
        {
            return 10;
        }
    }
    #endregion
}
