/*
 * Concrete user-data store behind UserHandle. It keeps a UserData record, reads experience and
 * prop rows from the config tables, and keeps the record in step with the server through
 * ServerHandle. The constructor seeds prop counts from the prop table. Init loads the local XML
 * file and picks a sync direction by version, and SAVE writes locally, uploading first when asked.
 * Each mutation changes the record and hands a small value to the caller's callback. A grade-up
 * compares accumulated experience with the next grade's threshold and pays that grade's coin
 * reward.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class UserPrivateHandle : IUserPrivateHandle
{
    private UserData userdata;

    private IGetTableITemFromKey exptable;
    private IGetTableITemFromAttr proptablekey;
    private IGetTableITemFromIndex proptableindex;
    private IServerHandle serverhandle;

    public UserPrivateHandle(TableSys ts)
    {
        userdata = new XmlUserData();

        exptable = ts.GetTable("ExpT");
        // The same PropT table serves both lookup styles: search by attribute and access by index.
        proptablekey = ts.GetTable("PropT");
        proptableindex = ts.GetTable("PropT");


        serverhandle = new ServerHandle(userdata);

        //设置数量
        for (int i = 0; i < proptableindex.GetTableCount(); i++)
        {
            // Each prop gets a zero-count entry under its Name and another under its SerialNum, so
            // lookups by either key find an entry.
            IData tempdata = (IData)proptableindex.GetObjFromIndex(i);
            userdata.UpdatePropS((string)tempdata.GetValue("Name",System.Reflection.BindingFlags.IgnoreCase|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public),0);
            userdata.UpdatePropS((int)tempdata.GetValue("SerialNum", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), 0);
        }
    }

    public override void SAVE(bool isUpdate)
    {
      
        // With true, the upload happens before the local write; with false, the data is only
        // written locally.
        if (isUpdate)
        {
            serverhandle.UpdateToServer();
        }
        userdata.SaveInfoToLocal();
    }

    public override object AddGrade(UnityAction<object> call = null)
    {
        // The next grade's row is keyed by its number as a string, so at grade 2 the key is "3".
        // With no such row the method returns null and changes nothing.
        EmpData expdata = (EmpData)exptable.GetObjFromKey((userdata.Grades + 1).ToString());
        object back = null;
        if (expdata != null)
        {

            double exp = expdata.AllEmpirical;
            // Example: the row for grade 3 has AllEmpirical 500 and experience is 520. The grade
            // becomes 3 and that row's RewardCoins are added. Only one grade is gained per call,
            // even when experience covers several.
            if (userdata.EmpiricalValue >= exp)
            {
                this.userdata.Grades++;

                int rewardcoins = expdata.RewardCoins;
                addcoins(rewardcoins);

                back = expdata;
                if (call != null)
                {
                    call(expdata);
                }
                
            }
            Debug.Log("AddGrade");
        }

        return back;
    }
    #region 生命周期函数
    public override void Init(UnityAction callback=null)
    {

        for (int iu = proptableindex.GetTableCount(),i=0; i<iu ; i++)
        {
            PropData tdata = (PropData)proptableindex.GetObjFromIndex(i);
            // A null row falls back to index 0.
            int spindex = tdata != null ? tdata.SerialNum : 0;
            userdata.AddPropS(spindex, 0);
        }


        // Local data is loaded only after the seeding above, from UserData.xml in the persistent
        // data path.
        userdata.Initional(Application.persistentDataPath + "/UserData.xml");

        serverhandle.ConnectServer();

        // This runs as soon as ConnectServer returns, against whatever the remote record holds at
        // that moment.
        if (serverhandle.EqualVersionToServer())
        {
            serverhandle.UpdateToServer();
        }
        else
        {
            serverhandle.UpdateToLocal();
            // Pulled values are written to the local file without uploading them back.
            SAVE(false);
        }

        if (callback != null)
        {
            callback();
        }
    }
    public override void Dispose(UnityAction call = null)
    {
        // Uploads and saves before releasing the record. The record is null afterwards, so no
        // other member may be called.
        SAVE(true);
        userdata.Dispose();
        userdata = null;
    }
    #endregion

    #region 加金币
    public override void addcoins(int _coins,UnityAction<object> call=null)
    {
        // A negative amount lowers the balance. The callback gets the amount, not the new total.
        userdata.Coins+= _coins;
        if (call!=null)
        {
            call(_coins);
        }
    }
    #endregion

    #region 加经验
    public override void addexp(int exp, UnityAction<object> call = null)
    {

        userdata.EmpiricalValue+=exp;

        if (call != null)
        {
            call(exp);
        }

        // Every experience change saves and uploads. The grade check is not done here; UserHandle
        // calls AddGrade afterwards.
        SAVE(true);

    }
    #endregion
    #region 加道具
    public override void addprop(int pindex, int num, UnityAction<object> call = null)
    {
        // Looks up the prop row whose SerialNum equals pindex. An unknown index returns without
        // changing anything or calling the callback.
        object[] objdata = proptablekey.GETTableDatas("SerialNum",pindex);
        if (objdata == null||objdata.Length==0)
        {
            return;
        }
        IData ttable = (IData)objdata[0];
        // The count changes under both the Name key and the index key, matching the constructor's
        // seeding.
        userdata.AddPropS((string)ttable.GetValue("Name", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), num);
        userdata.AddPropS(pindex, num);
        if (call != null)
        {
            call(pindex);
        }
    }
    public override void useprop(int pindex,  UnityAction<object> call = null)
    {
        object[] objdata = proptablekey.GETTableDatas("SerialNum",pindex);
        if (objdata == null || objdata.Length == 0)
        {
            return;
        }
        IData ttable = (IData)objdata[0];
        // Using a prop subtracts one under both keys, whatever the current count is.
        userdata.AddPropS((string)ttable.GetValue("Name", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), -1);
        userdata.AddPropS(pindex, -1);
        if (call != null)
        {
            call(pindex);
        }
    }

    #endregion

    #region 获取用户名称
    public override string getname()
    {
        return userdata.Name;
    }
    #endregion
    #region 获取金币数量
    public override int getcoins()
    {
        return userdata.Coins;
    }
    #endregion
    #region 获取用户等级
    public override int getgrade()
    {
        return userdata.Grades;
    }
    #endregion
    #region 获取经验值
    public override float getexpbar()
    {
        // Progress within the current grade. Example: grade 2 needs 300 and grade 3 needs 500;
        // with 400 experience, curwantexp is 200 and the result is 1 − (500 − 400) / 200 = 0.5.
        // With no next-grade row, nextexp equals the experience, so the result is 1; a zero span
        // also gives 1.
        float exppar = 0;
        double expvalue = userdata.EmpiricalValue;
        EmpData curgrade = (EmpData)exptable.GetObjFromKey((userdata.Grades).ToString());
        EmpData nextgrade = (EmpData)exptable.GetObjFromKey((userdata.Grades + 1).ToString());
        double nextexp = nextgrade != null ? nextgrade.AllEmpirical:expvalue;
        double curwantexp = curgrade != null ? nextexp- curgrade.AllEmpirical : nextexp;

            exppar = curwantexp == 0 ? 1 : (float) ( 1-(nextexp - expvalue) / curwantexp);
        
        return exppar;

    }
    #endregion
    #region 获取道具数量
    public override int getpropnum(int pindex)
    {
        int num = 0;

        // Only the integer key is checked, and an absent index counts as 0.
        if (userdata.Propsdata.ContainsKey(pindex))
        {
            num = userdata.Propsdata[pindex];
        }
        return num;
    }
    #endregion
    #region  获取所有道具
    public override ArrayList getprops()
    {
        return null;
    }
    #endregion
    #region 获取道具状态数量
    public override int getpstatenum()
    {
        return 0;
    }
    #endregion
    #region 缓存关卡索引
    public override void setactlindex(int _index, UnityAction<object> call = null)
    {
       // This changes the record in memory only; UserHandle.setactlindex saves afterwards.
       userdata.LevelAIndex= _index;
        if (call!=null)
        {
            call(_index);
        }
    }
    #endregion

    #region 获取本地关卡缓存
    public override int getactlindex()
    {
        return userdata.LevelAIndex;
    }
    #endregion
}
