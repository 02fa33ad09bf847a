/*
 * Keeps one persistent analytics manager across scenes. It opens a TalkingData session tagged with
 * the configured distribution channel and stops that session when the surviving object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

#region 渠道

public class TalkingDataMgr : MonoBehaviour
{

    public static TalkingDataMgr Instance;
    private string appkeyid = "YOUR_TALKINGDATA_APP_ID";
    /// <summary>
    /// Maps each channel value to the name sent when the session starts.
    /// </summary>
    private Dictionary<ChanelEnum, string> chanelsDic = new Dictionary<ChanelEnum, string>()
      {
           {ChanelEnum.xiaoMi,"xiaoMi" },
           {ChanelEnum.appStore, "appStore" },
           {ChanelEnum.baidu, "baidu" },
           {ChanelEnum.huaWei, "huaWei" },
           {ChanelEnum.jinLi,"jinLi" },
           {ChanelEnum.oppo, "oppo" },
           {ChanelEnum.qiHu360, "qiHu360" },
           {ChanelEnum.yingYongBao,"yingYongBao" }
      };

    public ChanelEnum chanel;

    private string talkingData = "talking not";

    /// <summary>
    /// The first instance survives scene loads, and any later copy from a reloaded scene is
    /// destroyed.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(this);
            Instance = this;
        }
        else if (Instance != this)
        {

            print(" 重新调转到这个场景的时候会删除多余的单例物体");
            Destroy(gameObject);
        }
    }

    void Start()
    {
        Debug.Log("启动TalkingDataStart!!!");
        TalkingDataPlugin.SetLogEnabled(true);
        TalkingDataPlugin.SetExceptionReportEnabled(true);
        // The channel is looked up in chanelsDic; a channel value missing from it throws
        // KeyNotFoundException, and no session starts.
        TalkingDataPlugin.SessionStarted(appkeyid, chanelsDic[chanel]);
        talkingData = "talkingData ok";
    }

    /// <summary>
    /// 按钮点击激活
    /// </summary>
    public void BtnClick()
    {
        // Must be paired with BtnLeaveClick, which ends tracking under the same page name.
        TalkingDataPlugin.TrackPageBegin("按钮点击");
    }
    /// <summary>
    /// 按钮离开激活
    /// </summary>
    public void BtnLeaveClick()
    {
        TalkingDataPlugin.TrackPageEnd("按钮点击");
    }

    private void OnDestroy()
    {
        // Ends the session when the surviving instance is destroyed, not when a duplicate is.
        if (Instance == this) TalkingDataPlugin.SessionStoped();
    }
}
#endregion
