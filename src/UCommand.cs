/// <summary>
/// AR 模式下各行为节点的方法 id
/// </summary>
public enum UCommand
{
    /// <summary>
    /// Every value fits in a short, the id type that Behavior.CallBehavoirMethod takes.
    /// </summary>
    FaSheICON = 2100,
    ClearICON = 6001,
    StartClickEff = 6002,
    StartProcessState = 6003,
    AutoIcon = 6004,
    PlayRightEff = 6005,
    PlayWrongEff = 6006,
    UseProp001 = 6007,
    UseProp002 = 6008,
    PlayRightAddCoins = 6009,
    AddCoins = 6010,
    AddProp00 = 6011,
    PlayRewardTime = 6012,
    PlayKuaiEff = 6013,
    PlayWrongClick = 6014
}
