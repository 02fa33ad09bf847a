/*
 * Routes game calls to three subsystems: event calls go to the EventSystem, player data to
 * UserSystem and table lookups to TableSystem. The fields are set by a subclass; the base only
 * calls Init and Dispose on the event system. Some members combine subsystems, for example
 * AddCoins changes the balance and then raises events, and LoadScene raises Dispose before
 * switching scenes.
 */
using UnityEngine;

/// <summary>
/// 这个脚本是个比较核心的东西，是一个门面设计的实现，结合GameFacade.cs结合起，解释一下这个门面模式
/// 虽然说，这个门面模式很是繁琐，似乎让游戏的复杂度了一个层次，但是其实门面模式的好处是极大的
/// 提高游戏的稳定性，和可扩展性，那么什么是门面模式呢
/// 举个例子，现在我们在做的游戏内部，这个系统可以大致上分为几个系统，比如 用户系统，数据表系统，事件系统
/// 而这些系统之间是互相关联的，互相关联互相影响就会使的项目异常的复杂，却反的，如果对这些进行隔离
/// 那么每个系统都暴露部分接口在门面这里或者说抽象出来，通过这个抽象类表现出来的东西，去完成我们
/// 每个系统之间的通信，那么这样做的好处是，各个子系统之间变得清晰明确，子系统内部的改动将不额外影响
/// 其他设计，几个基本上都靠Faced 这个基类
///
/// IData.cs 这个是数据模型，该东西负责保存数据
/// EventSystem.cs  一个通知系统
/// ISystem.cs 这个子系统，所有的子数据，我要求必须继承于次基类
/// Facade.cs 门面设计模式的基类
///
/// 系统与系统之间的交换 通讯 都将通过门面来完成对应的交换，这使得区分变得不紧密相连
/// </summary>


public class Facade
{
    
    protected UserSystem userSystem;
    protected TableSystem tableSystem;

    protected EventSystem eventSystem;

    public Facade()
    {
        
    }
	//这几个属性，是封装起来的，通过可以访问方向进行区分，对应子属性mapping器可读可写
    public string NAME
    {
        get;
        protected set;
    }
    public void registerEvent(string type)
    {
        eventSystem.registerEvent(type);
    }

    public void registerEvent(string type, EventSystem.Callback callback)
    {
        eventSystem.registerEvent(type, callback);
    }
    public void registerEvents(string type, EventSystem.Callbacks callback)
    {
        eventSystem.registerEvent(type, callback);
    }
    public void registerEventR(string type, EventSystem.CallbacksO callback)
    {
        eventSystem.registerEventR(type, callback);
    }

    public int deleteEvent(string type)
    {
        return eventSystem.deleteEvent(type);
    }

    public int deleteEvent(string type, EventSystem.Callback callback)
    {
        return eventSystem.deleteEvent(type, callback);
    }

    public object dispatchEventR(string type, object data)
    {
        // The single data object is wrapped in an array, so a CallbacksO listener receives a
        // one-element array.
        return eventSystem.dispatchEventR(type, data);
    }
    public void dispatchEvent(string type,params object[] data)
    {
        eventSystem.dispatchEvent(type, data);
    }

    public bool IsExistType(string type)
    {
        return eventSystem.IsExistType(type);
    }

    public bool IsExistEvent(string type)
    {
        return eventSystem.IsExistEvent(type);
    }

	//比较简单的这几个方法，是用于提供各种直接或者相关的属性调用
    public string GetName()
    {
        // These accessors call userSystem directly and need it to be set; only IsGuide checks for
        // null.
        return userSystem.GetName();
    }
    public bool IsGuide
    {
        get
        {
            // Reads false and ignores writes while no userSystem is set.
            return userSystem!=null?userSystem.IsGuide:false;
        }
        set
        {
            if (userSystem != null)
            {
                userSystem.IsGuide = value;
            }
        }
    }
    public int GetGrade()
    {
        return userSystem.GetGrade();
    }
	 

    public int GetCoins()
    {
        return userSystem.GetCoins();
    }

    public float GetEmpirical()
    {
        return userSystem.GetEmpirical();
    }
    public string[] GetPropsName()
    {
        return userSystem.GetPropsName();
    }

    public int GetPropNum(string _name)
    {
        return userSystem.GetPropNum(_name);
    }

    public void AddEmpiricalValue(float _value)
    {
        userSystem.AddEmpiricalValue(_value);
    }
    public void AddCoins(int _Coins)
    {
        userSystem.AddCoins(_Coins);
        // A gain raises AddCoinsEvent with no data and ReawardEff with the amount; every call,
        // including a spend such as -100, then raises ShowCoinsInfo with the new balance read back
        // from userSystem.
        if (_Coins > 0)
        {
            dispatchEvent("AddCoinsEvent");
            dispatchEvent("ReawardEff", _Coins);
        }
        dispatchEvent("ShowCoinsInfo", GetCoins());
    }
    public void AddGrade()
    {
        userSystem.AddGrade(0);
    }

	public void UpdateName(string _name)
	{
		userSystem.UpdateName(_name);
	}
    public void UserRegistor(string _name, int userId)
    {
        userSystem.UserRegistor(_name, userId);
    }
    public void DelectProp(string prop)
    {
        userSystem.DelectProp(prop);
    }

	//下面这几段，是用于同Data层级模型之间的交互，负责的数据表的查找
	
    public object GETTableData(params object[] data)
    {
      return  tableSystem.GETTableData(data);
    }

    public object[] GETTableDatas(params object[] data)
    {
        return tableSystem.GETTableDatas(data);
    }
    public object[] GetQIDiffitulty(object data, int diffy)
    {
        return tableSystem.GetQIDiffitulty(data, diffy);
    }

    public int GetTableCount(string _name)
    {
        return tableSystem.GetTableCount(_name);
    }
    public object GetObjFromIndex(string _name,int _index)
    {
        return tableSystem.GetObjFromIndex(_name,_index);
    }
    //跳转到对应的游戏界面
    public void LoadScene(string _name)
    {
        //手动触发背景音乐重载(专门用于全局界面消失)
        GlobalUIManager.Instance.PlayBgMusic();
        // Shows the loading UI and raises Dispose so listeners can tear down before the scene is
        // replaced; the music call first makes sure the global background clip is playing.
        Loading.Instance.dispatchLoadingUI(true);
		dispatchEvent ("Dispose");
        SceneManger.LoadScene(_name);
    }
    public void LoadLastScene()
    {
        GlobalUIManager.Instance.PlayBgMusic();
        Loading.Instance.dispatchLoadingUI(true);
        dispatchEvent("Dispose");
        SceneManger.LoadLastScene();
    }

    public virtual void Init()
    {
        
        // eventSystem must already be assigned by the subclass.
        eventSystem.Init();
    }

    //基类 update
    public virtual void Update()
    {
        //基类不需要update，派生类将会各自管理
    }
    //基类dispose

    public virtual void Dispose()
    {
        
        // The event table is cleared before references are dropped; after this every event method
        // throws because eventSystem is null.
        eventSystem.Dispose();
        userSystem = null;
        tableSystem = null;
        eventSystem = null;
      
    }
}
