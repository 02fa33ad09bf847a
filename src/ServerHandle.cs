/*
 * Keeps a local UserData record in step with a remote user record held by BmobMgr. ConnectServer
 * registers the fixed auto account and passes login as both trailing callbacks, so a login attempt
 * follows either way. After a successful login, the version numbers choose the direction: a
 * strictly newer local version is pushed with UpdateToServer, and anything else pulls remote
 * values with UpdateToLocal. Props travel as one string of index_count pairs, each followed by
 * '-'. When BmobMgr.Instance was null at construction, every sync step does nothing.
 */
using cn.bmob.io;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public abstract class IServerHandle
{
    /// <summary>
    /// This is the caller's own record, not a copy, so values pulled here show up directly in the
    /// caller's data.
    /// </summary>
    protected UserData luserdata = null;
    public abstract void ConnectServer(); //自动登录
    public abstract void UpdateToLocal();  //更新到本地
    public abstract void UpdateToServer(); //更新到服务器
    public abstract bool EqualVersionToServer(); //服务器和本地版本比较
    public IServerHandle(UserData userdata)
    {
        luserdata = userdata;
    }
}
public class ServerHandle : IServerHandle
{
    BmobMgr bmobm;
    public ServerHandle(UserData userdata) : base(userdata)
    {
        bmobm = BmobMgr.Instance;
    }

    public override void ConnectServer()
    {
        if (bmobm != null)
        {
            bmobm.UserRegist(GameData.autoAccount, GameData.autoPassword, login, login);
        }

       
    }


    private void login()
    {
       
        if (bmobm != null)
        {
            bmobm.UserLogin(GameData.autoAccount, GameData.autoPassword, LoginFailed, LoginSuccess);
        }
    }

    private void LoginSuccess()
    {
        if (EqualVersionToServer())
        {
            UpdateToServer();
        }
        else
        {
            UpdateToLocal();
        }
    }
    /// <summary>
    /// On login failure only the name is taken from the remote record; no other field changes.
    /// </summary>
    private void LoginFailed()
    {
        if (bmobm != null)
        {
            luserdata.Name = bmobm.userData.name;
        }
    }

    public override void UpdateToLocal()
    {
        
        if (bmobm != null)
        {
            luserdata.LevelAIndex = bmobm.userData.level.Get();
            luserdata.Grades = bmobm.userData.grade.Get();
            luserdata.Coins = bmobm.userData.coin.Get();
            luserdata.EmpiricalValue = bmobm.userData.exp.Get();
            // EngineId and UserID come from GameData.lasName, not from the server record.
            // int.Parse throws if that string is not an integer.
            luserdata.EngineId = int.Parse(GameData.lasName);
            luserdata.UserID = luserdata.EngineId;
            luserdata.Version = bmobm.userData.version.Get();
            string propcon = bmobm.userData.prop;

          
            // An empty prop string ends the pull here, after all the scalar fields have already
            // been copied.
            if (string.IsNullOrEmpty(propcon))
            {
                return;
            }
            // Example: "3_2-5_1-" splits into "3_2", "5_1" and a final empty item. The empty item
            // has a single part and is skipped, so prop 3 gets 2 and prop 5 gets 1.
            string[] itemcon = propcon.Split('-');
            for (int i = 0; i < itemcon.Length; i++)
            {
                string[] tempcon = itemcon[i].Split('_');
                if (tempcon.Length != 2)
                {
                    continue;
                }
                int pindex = -1;
                bool success = int.TryParse(tempcon[0], out pindex);

                if (!success)
                {
                    continue;
                }

                luserdata.UpdatePropS(pindex, int.Parse(tempcon[1]));
            }
        }
    }

    public override void UpdateToServer()
    {
     
        if (bmobm != null)
        {
            bmobm.userData.name = luserdata.Name;
            bmobm.userData.grade.Set(luserdata.Grades);
            bmobm.userData.coin.Set(luserdata.Coins);
            bmobm.userData.exp.Set((int)luserdata.EmpiricalValue);
            bmobm.userData.version.Set(luserdata.Version);
            bmobm.userData.level.Set(luserdata.LevelAIndex);

            StringBuilder stringb = new StringBuilder();
            // Negative indexes are left out. Each kept pair gets a trailing '-', which the parser
            // in UpdateToLocal skips as an empty item.
            foreach (KeyValuePair<int, int> item in luserdata.Propsdata)
            {
                int pindex = item.Key;

                if (pindex < 0)
                {
                    continue;
                }

                stringb.Append(pindex.ToString());
                stringb.Append("_");
                stringb.Append(item.Value.ToString());
                stringb.Append("-");
            }

            bmobm.userData.prop = stringb.ToString();

            // Both callbacks are null, so the upload's result is never observed.
            bmobm.updateData(null, null);
        }
        
    }

    public override bool EqualVersionToServer()
    {
        if (bmobm != null)
        {
            // The comparison is strict, so equal versions count as not newer and lead callers to
            // pull from the server. With no BmobMgr the method returns true.
            return (luserdata.Version > bmobm.userData.version.Get());
        }
        else
        {
            return true;
        }
        
    }
}
