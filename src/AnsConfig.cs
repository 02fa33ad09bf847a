/// <summary>
/// Holds reward and progress tuning values with their defaults; each new instance replaces the
/// static ansConfig, which BaseAnsSystem's constructor reads, so one must exist first.
/// </summary>
public class AnsConfig
{
    public float Speed;//进度条的速度
    public float EmpPercent;
    public int Empirvalue;//经验基础值
    public int Empiritical;//暴击经验
    public float CoinsPercent;
    public int RewardCoins;//金币基础值
    public int ContinuCoins;//连击奖励的金币
    public int QuesAnsValue;
    public static AnsConfig ansConfig;

    public AnsConfig()
    {
        EmpPercent = 1;
        Speed = 1;
        Empirvalue = 3;
        CoinsPercent = 1;
        RewardCoins = 5;
        ContinuCoins = 100;
        Empiritical = 5;
        ansConfig = this;
    }

}
