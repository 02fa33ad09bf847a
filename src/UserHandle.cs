/*
 * Public user-data facade that forwards every operation to an IUserPrivateHandle and adds an event
 * layer on top. Each mutating call hands the private handle a wrapper callback. The wrapper first
 * raises the matching UserState event through the Callback store, then runs the caller's own
 * callback. Every mutation except addcoins then saves, and addexp saves only for positive amounts.
 * Other behaviours can reach the same operations by numeric id: InitID registers the ids, and
 * CallMethod unpacks the argument array and puts any result on the BehaviorState. Init must run
 * before AddCallback or any mutation, because it creates the callback store.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class UserHandle : NotUIBehavior ,IHandle,IUserGet,IGetCoins,IGetName,IGetGrade,IGetExpbar,IGetProp,IUserHandle, IUserSet, IAddCoins,IAddExp,IAddProp,IUseProp, IUserCallCrl
{
    private Callback runCall;
    private IUserPrivateHandle userPhandle;

    public UserHandle(IUserHandle uh)
    {
        // The cast throws InvalidCastException unless the passed handle derives from
        // IUserPrivateHandle.
        userPhandle = (IUserPrivateHandle)uh;
    }

    #region 生命周期函数
    
    public void Init(UnityAction call=null)
    {
        runCall = new Callback();
        // Registers, in the inherited IDs list, the ids that CallMethod handles.
        InitID();
    }
    public void Dispose(UnityAction call = null)
    {
        // Once the handle is null, every forwarding method would dereference null, so nothing may
        // be called after Dispose.
        userPhandle = null;
        runCall.Dispose();
    }
    #endregion
    #region 加金币
    public void addcoins(int _coins, UnityAction<object> call = null)
    {   
        // UserState.AddCoins listeners run before the caller's callback. Both get the value the
        // private handle passes, which in UserPrivateHandle is the amount added.
        userPhandle.addcoins(_coins, (object data) => {
            runCall.RunCallback((int)UserState.AddCoins, data);
            if (call != null)
            {
                call(data);
            }
        });
    }
    #endregion

    #region 加经验
    public void addexp(int exp, UnityAction<object> call = null)
    {
            userPhandle.addexp(exp, (object data) =>
            {
                runCall.RunCallback((int)UserState.AddExp, data);
                if (call != null)
                {
                    call(data);
                }
            });
            // This runs after the experience is added, so the grade check sees the new total.
            // AddGrade is raised on every addexp call, with the grade row or with null when no
            // grade was gained. Reward coins are added inside the private handle, so no AddCoins
            // event is raised for them.
            runCall.RunCallback((int)UserState.AddGrade, userPhandle.AddGrade());

            // Zero or negative amounts skip this save, although the private addexp has already
            // saved once with an upload.
            if (exp > 0)
            {
                userPhandle.SAVE(true);
            }
           
    }
    #endregion
    #region 加道具
    public void addprop(int pindex, int num, UnityAction<object> call = null)
    {
        userPhandle.addprop(pindex, num, (object data) =>
        {
            runCall.RunCallback((int)UserState.AddProp, data);
            if (call != null)
            {
                call(data);
            }
        });
        // Local save only: prop changes are not uploaded here.
        userPhandle.SAVE(false);
    }

    public void useprop(int pindex, UnityAction<object> call = null)
    {
        userPhandle.useprop(pindex, (object data) =>
        {
            // Using a prop raises the same AddProp event as adding one, and in UserPrivateHandle
            // the data in both cases is the prop index.
            runCall.RunCallback((int)UserState.AddProp, data);
            if (call != null)
            {
                call(data);
            }
        });
        userPhandle.SAVE(false);
    }
    #endregion
    #region 获取用户名称
    public string getname()
    {
        return userPhandle.getname();
    }
    #endregion
    #region 获取用户等级
    public int getgrade()
    {
        return userPhandle.getgrade();
    }
    #endregion
    #region 获取经验值
    public float getexpbar()
    {
        return userPhandle.getexpbar();
    }
    #endregion
    #region 获取道具数量
    public int getpropnum(int pindex)
    {
        return userPhandle.getpropnum(pindex);
    }
    #endregion
    #region 获取道具状态数量
    public int getpstatenum()
    {
        return userPhandle.getpstatenum();
    }
    #endregion

    #region 获取金币数量
    public int getcoins()
    {
        return userPhandle.getcoins();
    }
    #endregion
    #region 获取本地关卡缓存
    public int getactlindex()
    {
        return userPhandle.getactlindex();
    }
    #endregion
    #region 缓存关卡索引
    public void setactlindex(int _index, UnityAction<object> call = null)
    {
        userPhandle.setactlindex(_index, (object data) =>
        {
            // Changes to the level index raise UserState.AddLA.
            runCall.RunCallback((int)UserState.AddLA, data);
            if (call != null)
            {
                call(data);
            }
        });
        userPhandle.SAVE(false);
    }
    #endregion
    #region 添加删除回调
    public void AddCallback(UserState ustate,UnityAction<object> call=null)
    {
        // Listeners are keyed by the enum's int value in the Callback store created by Init.
        runCall.AddCallback((int)ustate, call);
    }
    public void RemoveCallback(UserState ustate, UnityAction<object> call = null)
    {
        runCall.deleteCallback((int)ustate,call);
    }
    #endregion
    #region  获取所有道具
    public ArrayList getprops()
    {
        return userPhandle.getprops();
    }
    #endregion

  
    #region 保存数据
    public void SAVE(bool isUpdate)
    {
        userPhandle.SAVE(isUpdate);
    }
    #endregion
    #region 配置调用函数id

    protected override void InitID()
    {
        IDs.Add((short)UserCtrlEnum.AddCois);
        IDs.Add((short)UserCtrlEnum.GetCoins);
        IDs.Add((short)UserCtrlEnum.AddExp);
        IDs.Add((short)UserCtrlEnum.GetExp);
        IDs.Add((short)UserCtrlEnum.AddProp);
        IDs.Add((short)UserCtrlEnum.UserProp);
        IDs.Add((short)UserCtrlEnum.GetProp);
        IDs.Add((short)UserCtrlEnum.GetAllProp);
        IDs.Add((short)UserCtrlEnum.AddGrade);
        IDs.Add((short)UserCtrlEnum.GetGrade);
        IDs.Add((short)UserCtrlEnum.AddLevelActive);
        IDs.Add((short)UserCtrlEnum.GetLevelActive);
        IDs.Add((short)UserCtrlEnum.GetUserName);
        IDs.Add((short)UserCtrlEnum.SaveUserData);
        IDs.Add((short)UserCtrlEnum.AddCall);
        IDs.Add((short)UserCtrlEnum.DelCall);
    }

    /// <summary>
    /// Argument layout: data[0] holds the main value, an int, or a bool for SaveUserData. A
    /// trailing UnityAction&lt;object&gt; is read only when the array is long enough to hold it.
    /// AddProp expects index, count, then an optional callback. A wrong element type makes its cast
    /// throw.
    /// </summary>
    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object _back = null;
        switch (id)
        {
            case (short)UserCtrlEnum.AddCois:
                {
                    addcoins((int)data[0], data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                }
            case (short)UserCtrlEnum.GetCoins:
                {
                    _back = getcoins();
                    break;
                }
            case (short)UserCtrlEnum.AddExp:
                {
                    addexp((int)data[0], data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                }
            case (short)UserCtrlEnum.GetExp:
                {
                    _back = getexpbar();
                    break;
                }

            case (short)UserCtrlEnum.AddProp:
                {
                    addprop((int)data[0], (int)data[1], data.Length > 2 ? (UnityAction<object>)data[2] : null);
                    break;
                }
            case (short)UserCtrlEnum.UserProp:
                {
                    useprop((int)data[0], data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                }
            case (short)UserCtrlEnum.GetProp:
                {
                    _back = getpropnum((int)data[0]);
                    break;
                }
            case (short)UserCtrlEnum.GetAllProp:
                {
                    _back = getprops();
                    break;
                }
            // AddGrade and the GetGrade and GetLevelActive ids go straight to the private handle,
            // so AddGrade here raises no UserState event.
            case (short)UserCtrlEnum.AddGrade:
                {
                    _back = userPhandle.AddGrade();
                    break;
                }
            case (short)UserCtrlEnum.GetGrade:
                {
                    _back = userPhandle.getgrade();
                    break;
                }

            case (short)UserCtrlEnum.AddLevelActive:
                {
                    setactlindex((int)data[0], data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                }
            case (short)UserCtrlEnum.GetLevelActive:
                {
                    _back = userPhandle.getactlindex();
                    break;
                }
            case (short)UserCtrlEnum.GetUserName:
                {
                    _back = getname();
                    break;
                }
            case (short)UserCtrlEnum.SaveUserData:
                {
                    SAVE((bool)data[0]);
                    break;
                }
            case (short)UserCtrlEnum.AddCall:
                {
                    AddCallback((UserState)((int)data[0]), data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                }
            case (short)UserCtrlEnum.DelCall:
                {
                    RemoveCallback((UserState)((int)data[0]), data.Length > 1 ? (UnityAction<object>)data[1] : null);
                    break;
                    }
        }

        // Operations that return nothing leave _back null, so for them BehaviorData is overwritten
        // with null.
        if (BS != null)
        {
            BS.BehaviorData = _back;
        }

    }
    public void Update()
    {

    }
    #endregion
}
