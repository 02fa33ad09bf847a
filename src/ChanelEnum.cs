/// <summary>
/// Distribution channel values; the host sets TalkingDataMgr to xiaoMi.
/// </summary>
public enum ChanelEnum
{
    xiaoMi,
    appStore,
    baidu,
    huaWei,
    jinLi,
    oppo,
    qiHu360,
    yingYongBao
}
