/// <summary>
/// Abstract base for an answering round. The constructor creates an empty AnswerData, takes the
/// shared AnsConfig.ansConfig and reads the chapter index from FindSisterManager. Subclasses
/// implement start, answering, timers and ending. The two query methods pass through to answerData
/// only while a round is live.
/// </summary>
public abstract class BaseAnsSystem : ISystem
{
    protected AnswerData answerData;//答题容器

    protected AnsConfig ansConfig;//答题配置

    protected GameState state;//系统状态

    protected RewardData rdata;//奖励容器

    protected int timer;

    protected int LevelIndex { get; set; }//章节

    public BaseAnsSystem()
    {
        answerData = new AnswerData();
        ansConfig = AnsConfig.ansConfig;
        LevelIndex = FindSisterManager.Instance.levelindex;
    }

    public abstract void AnsStart();//开始答题

    public abstract bool AnsRight(string _name, bool isauto = false);
    public abstract void AutoAnswer();

    public abstract void AddTimer(int _timer);//用于道具给定时器加成

    public abstract void AnsContinue(int timer);//在暂停结束后重新启动计时器

    protected abstract void AnsEnd(bool isWin);//结束答题系统，返回奖励

    public abstract void AnsInit();//再次声明此类必须初始化

    protected virtual void timerWarn(bool isStart)
    {
    }

    public abstract string GetCurrentqd();

    public string[] GetQds()
    {
        // Before state is assigned, and after the round is Off or Finish, callers get null here
        // and -1 from GetqdCount.
        if (state == null || state.GetState() == AnsState.Off || state.GetState() == AnsState.Finish)
        {
            return null;
        }
        return answerData.GetQds();

    }
    public int GetqdCount(string _name)
    {

        if (state == null || state.GetState() == AnsState.Off || state.GetState() == AnsState.Finish)
        {
            return -1;
        }
        return answerData.GetqdCount(_name);

    }
}
