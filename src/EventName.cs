/*
 * String constants that name the game's events, so senders and listeners share one spelling.
 * Listeners match on the constant's value, not its name, and several values differ in case or
 * spelling from the constant names. The regions group the events used during play and those used
 * by interface screens.
 */
using UnityEngine;

public class EventName
{
    public const string SETIMAGE = "SetImage";
    public const string FINISHONECANVAS = "FinishOnCanvas";

    public const string SHOWQUESTIONINFO = "ShowQuestionInfo";
    public const string TIMINGACTIVE = "TimingActive";
    public const string TIMING = "Timing";
    public const string SHOWNAMEINFO = "ShowNameInfo";
    public const string SHOWTIMEINFO = "ShowTimeInfo";
    public const string SHOWCOINSINFO = "ShowCoinsInfo";
    /// <summary>
    /// The value has a capital W in "ShoWGradeInfo", so a listener must use this constant or that
    /// exact text.
    /// </summary>
    public const string SHOWGRADEINFO = "ShoWGradeInfo";
    public const string SHOWEMPIRITICALINFO = "ShowEmpiriticalInfo";
    public const string ICONBTNACTIVE = "IconBtnActive";

    public const string ANSEND = "AnsEnd";
    public const string LOADLASTSCENE = "LoadLastScene";
    public const string LOADSCENE = "LoadScene";
    /// <summary>
    /// ADDGRADE and ADDGRADEEVENT are two separate events with different values.
    /// </summary>
    public const string ADDGRADE = "ADDGRADE";
    public const string ADDGRADEEVENT = "AddGradeEvent";
    public const string INITANSWERSYS = "InitAnswerSys";
    public const string CONTINUEANS = "ContinueAns";
    public const string CLEARANSICONS = "ClearAnsIcons";
    public const string ADDCOINS = "AddCoins";

    public const string DISPOSE = "Dispose";

    /// <summary>
    /// The value's spelling differs from the constant name, so match on the constant rather than
    /// typing the name.
    /// </summary>
    public const string REFRASHPROPS = "ReafrashProp";

    public const string SHOWCURRENTQUESTION = "CurrentQuestionInfo";
    public const string UPDATEFASHEPOSITION = "UpdateFashePosition";
    public const string FASHEICON = "FasheIcon";

    public const string PAOTAState = "PaoTaState";
    public const string PAOTAEFFECT = "PaotAEffect";
    #region EVENT_GAMEPLAYING
    public const string ADDCOINSEVENT = "AddCoinsEvent";
    /// <summary>
    /// This value is all lower case, unlike most values here.
    /// </summary>
    public const string HITBOXEVENT = "hitboxevent";
    public const string TIMEWARN = "TimeWarn";

    public const string PROPFLY = "PropFly";
    /// <summary>
    /// 获取道具播放特效
    /// </summary>
    public const string GETPROPEFF = "GetPropEff";
    /// <summary>
    /// 道具加时间
    /// </summary>
    public const string UPROPADDTIME = "UPropAddTime";
    /// <summary>
    /// 道具自动锁定
    /// </summary>
    public const string UPROPAUTOANS = "UPropAUTOaNS";
    public const string AUTOANSEFF = "AutoAnsEff";
    public const string AUTOANSQD = "AutoAnsQD";
    #endregion
    #region EVENT_INTERFACEPLAINYG
    public const string REWARDEFF = "ReawardEff";
    #endregion
}
