/*
 * Adds an answer system and a prop system to the base facade and exposes them through one static
 * Instance. The constructor takes the user and table systems, starts its own event system and
 * reads the icon fly time range for the current level, so the tables must be loaded first. Init
 * then sets Instance and builds the answer and prop systems; Update forwards to both while they
 * exist.
 */
using System;

//GameFacade这个类，作为游戏显示部分的具体继承，它将会处理掉通用要处理，但是在Facade中没有提及的操作
//由于 GameFacade的内部都是针对本游戏需求的系统来完成的，本游戏中只存在一个 GameFacade，
//尽量让游戏只建立一个门面系统，而不写多个 GameFacade 分散开来，诸如后期的不好管理
public class GameFacade : Facade
{
    //答题系统
    //道具系统
    protected BaseAnsSystem ansSystem;
    protected PropSystem propSystem;
    public static GameFacade Instance;

    //道具图标飞入的随机间隔范围（以防玩家被难住）
    float minDuration;
    float maxDuration;

    float _IconFlyTimer = 100;

    public GameFacade(UserSystem _userSystem,TableSystem _tableSystem)
    {
        NAME = "GameFacade";
        new AnsConfig();
        userSystem = _userSystem;
        tableSystem = _tableSystem;
        gameState = new GameState();
        eventSystem = new EventSystem();
        eventSystem.Init();
        // Row of LevelT keyed by the current level index as text; tableSystem must already be
        // assigned for this lookup.
        XmlLevelData data = (XmlLevelData)GETTableData("LevelT", FindSisterManager.Instance.levelindex.ToString());
        minDuration = (float)data.mintimer;
        maxDuration = (float)data.maxtimer;
    }

    //显示游戏状态 比如 文字出来状态， 道具飞入状态
    public GameState gameState
    {
        get;
        private set;
    }
    public int PropState
    {
        get;
        set;
    }




    public float IconFlyTimer
    {
        get
        {
            //新手教学阶段使用固定时间
            if (userSystem.GetQIndex() < userSystem.NewUserAnsNum)
                return _IconFlyTimer;

            return UnityEngine.Random.Range(minDuration, maxDuration);
        }
        set
        {
            _IconFlyTimer = value;
        }
    }
    public void PlayAutoEff()
    {
        // Uses the static Instance, so Init must have run.
        Instance.dispatchEvent("AutoAnsQD", ansSystem.GetCurrentqd());
    }



    //用于提供对应的子系统交换信息（通讯）
    public void AutoAnswer()
    {
        ansSystem.AutoAnswer();
    }
    public void InitQuestion()
    {
        ansSystem.AnsInit();
        Instance.dispatchEvent("ReafrashProp");

    }

    public void AnsStart()
    {
        ansSystem.AnsStart();
    }
    public bool AnsRight(string _name)
    {
        return ansSystem.AnsRight(_name, false);
    }



    public bool AnsContinue(int timer, int _coins = 100)
    {
        // Charges _coins only when the balance covers it, e.g. 150 coins and the default 100 leave
        // 50 and resume answering; with 80 coins nothing changes and false is returned.
        bool canPay = userSystem.GetCoins() >= _coins;
        if (canPay)
        {
            AddCoins(-_coins);
            ansSystem.AnsContinue(0);
        }

        return canPay;
    }
    public void AddTimer(int _timer)
    {
        ansSystem.AddTimer(_timer);
    }


    public bool UsingProp(string _name)
    {
        return propSystem.UsingProp(_name);
    }
    public void AddProps(string _Props)
    {
        userSystem.AddProps(_Props);
        // Prop counts are refreshed before ReafrashProp is raised, so listeners read the new
        // values.
        PRefrash();
        dispatchEvent("ReafrashProp");
    }
    //刷新道具
    public void PRefrash()
    {
        propSystem.refrash();
    }
    public int GetPropCount(string _name)
    {
        return propSystem.GetPropCount(_name);
    }
    //获取当前名称对应道具的使用比 
    public float GetPropPercent(string _name)
    {
        return propSystem.GetPropPercent(_name);
    }


    public override void Dispose()
    {
        // Base Dispose clears the event system first; ansSystem is disposed after it.
        base.Dispose();
        ansSystem.Dispose();
        ansSystem = null;
        Instance = null;


    }

    public override void Update()
    {
        if (ansSystem != null)
            ansSystem.Update();
        if (propSystem != null)
            propSystem.Update();

    }

    public override void Init()
    {
        Instance = this;


        // The answer system is the new-user variant driven by the NewUserQTC table controller.
        ansSystem = new NewUserSys(userSystem, tableSystem.GetTCtrl("NewUserQTC"));
        propSystem = new PropSystem();
        propSystem.Init();


        ansSystem.Init();
    }

    public string GetCurrentqd()
	{
		return ansSystem.GetCurrentqd();
	}
}
