/*
 * Builds and fills the leaderboard panel. Awake finds the widgets by hierarchy path and wires the
 * buttons, and Start then hides the panel. ShowRankPanel or a tab click sends a ranking query
 * through BmobMgr with OnQuerySuccess and OnQueryFailed as callbacks. A successful result goes
 * through UpdateView to the _FillRankItem coroutine, which resizes the grid to one row per
 * returned player and hands each row to UIRankItem.InitItem. QuerryType travels with the query so
 * the rows know whether to show grade or coin, and currentSelectIndex keeps the highlighted tab in
 * step with the query that was sent.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI脚本
/// </summary>
public class UIRank : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several UIRank objects wake, the one that woke last is what Instance
    /// returns.
    /// </summary>
    private static UIRank _instance;

    public QuerryType[] querryArrays = new QuerryType[2];

    private GameObject btnClose;
    /// <summary>
    /// Slot 0 is Btn1 (grade ranking) and slot 1 is Btn2 (coin ranking); this array's length of 2
    /// bounds every tab loop.
    /// </summary>
    private GameObject[] btnSelect = new GameObject[2];

    private GameObject btnRule;
    private GameObject btnGetReward;
    private UILabel myRanking;

    private UIScrollView scrollView;
    private Transform itemsGrid;
    private int showItemCount = 7;
    public GameObject itemTemplate;
    private GameObject[] redHots = new GameObject[5];
    private GameObject[] imgBtnName = new GameObject[5];
    private GameObject RulePanel;
    private GameObject btnRuleClose;

    private UILabel imgRuleTitle;
    private UILabel lblRuleMsg;
    private UIScrollView rewardScroll;
    private Transform ruleGrid;
    public GameObject rewardItemTemplate;

    /// <summary>
    /// Index of the highlighted tab; 0 matches the grade query that ShowRankPanel always sends.
    /// </summary>
    private int currentSelectIndex;
    private float itemHeight;

    private int curRewardStatus;
    private int myLastRank;

    private bool isRewardIcon;
    private Vector3 rewardIconPos;

    private List<UIRankItem> rankItemList = new List<UIRankItem>();

    public static UIRank Instance
    {
        get { return _instance; }
    }

    // 网络提示
    private UILabel NetTip;

    /// <summary>
    /// Every lookup here depends on child paths under this object. It must run before Start
    /// deactivates the panel.
    /// </summary>
    private void Awake()
    {
        _instance = this;

        btnClose = GameUtility.FindDeepChild(gameObject, "RankPanel/BtnClose").gameObject;

        // Builds "RankPanel/BtnGrup/Btn1" and "Btn2". The loop runs over btnSelect, so only slots
        // 0 and 1 of redHots and imgBtnName are filled.
        for (int i = 0; i < btnSelect.Length; i++)
        {
            string name = "RankPanel/BtnGrup/Btn" + (i + 1);
            btnSelect[i] = GameUtility.FindDeepChild(gameObject, name).gameObject;
            redHots[i] = GameUtility.FindDeepChild(gameObject, name + "/Hot").gameObject;
            imgBtnName[i] = GameUtility.FindDeepChild(gameObject, name + "/btnName").gameObject;
        }

        btnRule = GameUtility.FindDeepChild(gameObject, "RankPanel/Content/BtnRule").gameObject;

        myRanking = GameUtility.FindDeepChild<UILabel>(gameObject, "RankPanel/Content/lblMyRank");
        scrollView = GameUtility.FindDeepChild<UIScrollView>(gameObject, "RankPanel/Content/ItemScrollView");
        itemsGrid = GameUtility.FindDeepChild<Transform>(gameObject, "RankPanel/Content/ItemScrollView/UIGrid");

        UIEventListener.Get(btnClose).onClick = OnClickClose;

        for (int i = 0; i < btnSelect.Length; i++)
        {
            UIEventListener.Get(btnSelect[i]).onClick = OnClickSelect;
        }

        imgRuleTitle = GameUtility.FindDeepChild<UILabel>(gameObject, "RulePanel/TitleBG/TitleName");
        lblRuleMsg = GameUtility.FindDeepChild<UILabel>(gameObject, "RulePanel/lblMsg");
        rewardScroll = GameUtility.FindDeepChild<UIScrollView>(gameObject, "RulePanel/RewardContent/RewardScrollView");
        ruleGrid = GameUtility.FindDeepChild(gameObject, "RulePanel/RewardContent/RewardScrollView/Grid");

        NetTip = GameUtility.FindDeepChild<UILabel>(gameObject, "RankPanel/NetTipPanel/NetTip");

        // Cached row height taken from the grid's cell size.
        itemHeight = itemsGrid.GetComponent<UIGrid>().cellHeight;
    }

    /// <summary>
    /// Awake has already run, so the panel can be hidden here and stays hidden until ShowRankPanel
    /// activates it.
    /// </summary>
    void Start()
    {
        NetTip.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    public void ShowWindow()
    {
        currentSelectIndex = 0;
        curRewardStatus = 0;
        if (btnGetReward != null) btnGetReward.transform.localEulerAngles = Vector3.zero;
        isRewardIcon = false;
    }

    //关闭按钮
    public void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
        currentSelectIndex = 0;
        ChangeSelectBtn();
    }

    //选择每个模式的按钮
    public void OnClickSelect(GameObject go)
    {
        for (int i = 0; i < btnSelect.Length; i++)
        {
            if (btnSelect[i] == go)
            {
                if (currentSelectIndex != i)
                {
                    currentSelectIndex = i;
                    curRewardStatus = 0;
                    myLastRank = 0;
                    ChangeSelectBtn();
                    if (go.name == "Btn2")
                    {
                        QuerryType type = new QuerryType(1, "coin");    //键名
                        // The result arrives later through OnQuerySuccess or OnQueryFailed, and
                        // the list is redrawn only then.
                        BmobMgr.Instance.FindQueryWithCount(type, GameData.rankitemCount, OnQuerySuccess, OnQueryFailed);

                    }
                    if (go.name == "Btn1")
                    {
                        QuerryType type = new QuerryType(0, "grade");    //键名
                        BmobMgr.Instance.FindQueryWithCount(type, GameData.rankitemCount, OnQuerySuccess, OnQueryFailed);
                    }
                }
                break;
            }
        }
    }

    // 成功查询回调
    public void OnQuerySuccess(QuerryType querry, List<BmobUserData> queryDatas)
    {
        NetTip.gameObject.SetActive(false);
        UpdateView(querry, queryDatas, 3);  // 刷新排行
    }

    // 查询失败回调
    public void OnQueryFailed(string message)
    {
        NetTip.gameObject.SetActive(true);
        NetTip.text = "查询失败，请检查网络连接!";
    }

    public void UpdateView(QuerryType _querryType, List<BmobUserData> membs, int myRank)
    {
        // Runs as a coroutine so that removing surplus rows can wait a frame before the grid is
        // counted again.
        StartCoroutine(_FillRankItem(membs, _querryType));
    }

    private IEnumerator _FillRankItem(List<BmobUserData> membs, QuerryType _querryType)
    {
        int myRankNumber = 0;

        Debug.Log(" number " + membs.Count);

        int cnt = 0;
        // Example: 5 players and 8 rows gives cnt = 7, and rows 7, 6 and 5 are destroyed, leaving
        // 5.
        if (membs.Count < itemsGrid.childCount)
        {
            cnt = itemsGrid.childCount - 1;
            while (cnt > membs.Count - 1)
            {
                Destroy(itemsGrid.GetChild(cnt).gameObject);
                cnt--;
            }
            // Destroy takes effect after the current frame. Without this wait, childCount would
            // still count the destroyed rows, and the fill loop below would index past the end of
            // membs.
            yield return new WaitForEndOfFrame();
        }
        else
        {
            // Example: 3 rows and 10 players adds 7 copies of itemTemplate.
            cnt = itemsGrid.childCount;
            while (cnt < membs.Count)
            {
                NGUITools.AddChild(itemsGrid.gameObject, itemTemplate);
                cnt++;
            }
        }
        itemsGrid.GetComponent<UIGrid>().Reposition();
        scrollView.ResetPosition();

        rankItemList.Clear();
        // Relies on childCount now equalling membs.Count, so row i shows player i, and list order
        // is taken as the ranking.
        for (int i = 0; i < itemsGrid.childCount; i++)
        {
            int rank = 0;
            GameObject item = itemsGrid.GetChild(i).gameObject;
            item.SetActive(true);
            UIRankItem itemScript = item.GetComponent<UIRankItem>();
            int coin = 0;
            // Type 0 shows grade and type 1 shows coin; any other type shows 0. The field is
            // turned into text and parsed, so a non-integer value throws here.
            if (_querryType.type == 0)
            {
                coin = int.Parse(membs[i].grade + "");
            }
            else if (_querryType.type == 1)
            {
                coin = int.Parse(membs[i].coin + "");
            }
            string name = membs[i].name;
            // Only the current user's row gets a nonzero rank, which InitItem uses to turn on its
            // highlight background.
            if (BmobMgr.Instance.userData.username == membs[i].username)
            {
                myRankNumber = i + 1;   //获取玩家自身排名
                rank = i + 1;
            }
            itemScript.InitItem(i + 1, name, coin, _querryType, rank, "lzx");
            rankItemList.Add(itemScript);
        }

        // 0 means the current user is not among the returned players.
        if (myRankNumber != 0)
        {
            myRanking.text = "我的排名：第" + myRankNumber + "名";
        }
        else
        {
            myRanking.text = "我的排名：未上榜";
        }
        // Laid out again after every row is filled, so the scroll view starts at the top of the
        // new content.
        itemsGrid.GetComponent<UIGrid>().Reposition();      //重新排序
        scrollView.ResetPosition();     //重新设置UIScrollView可见位置
        yield return 0;
    }

    private void ChangeSelectBtn()
    {
        // Shows the name image only on the selected tab.
        for (int i = 0; i < btnSelect.Length; i++)
        {
            if (currentSelectIndex == i)
            {
                imgBtnName[i].SetActive(true);
            }
            else
            {
                imgBtnName[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Always opens on the grade ranking; rows appear once the query succeeds.
    /// </summary>
    public void ShowRankPanel()
    {
        gameObject.SetActive(true);

        QuerryType type = new QuerryType(0, "grade");
        BmobMgr.Instance.FindQueryWithCount(type, GameData.rankitemCount, OnQuerySuccess, OnQueryFailed);
    }
}

#region 结果数据
public class RankRewardStatus
{
    // 排行类型
    public int type;
    // 玩家排名
    public int myRank;
    // 玩家所达状态 0为未达成 1为已达成却没领取 2为已达成且已领取
    public int rewardStatus;
}
#endregion

/// <summary>
/// type picks which BmobUserData field a row shows (0 grade, 1 coin); column names the backend key
/// for the query.
/// </summary>
public struct QuerryType
{
    public int type;
    public string column;

    public QuerryType(int typeName, string columnName)
    {
        type = typeName;
        column = columnName;
    }
}
#region 排行榜单元

public class UIRankItem : MonoBehaviour
{
    private UISprite rankSp;
    private UILabel lblRank;
    private UISprite headImg;
    private UITexture headTexture;
    private UILabel lblPlayerName;
    private UILabel lblScore;
    private UILabel lblScoreName;

    private GameObject bg;

    private int icon;
    private string iconUrl;
    private bool isNeedLoadHead;
    private string typeName = "等级 ：";

    private void Awake()
    {
        rankSp = GameUtility.FindDeepChild<UISprite>(gameObject, "RankSp");
        lblRank = GameUtility.FindDeepChild<UILabel>(gameObject, "lblRank");
        headImg = GameUtility.FindDeepChild<UISprite>(gameObject, "HeadImg");
        headTexture = GameUtility.FindDeepChild<UITexture>(gameObject, "HeadTexture");
        lblPlayerName = GameUtility.FindDeepChild<UILabel>(gameObject, "PlayerName");
        lblScore = GameUtility.FindDeepChild<UILabel>(gameObject, "Score");
        lblScoreName = GameUtility.FindDeepChild<UILabel>(gameObject, "ScoreName");

        bg = GameUtility.FindDeepChild(gameObject, "BG").gameObject;
    }

    /// <summary>
    /// A rankValue of 0 or less leaves the row as it was. A nonzero rankNumber marks the current
    /// user's row and turns on the background.
    /// </summary>
    public void InitItem(int rankValue, string playerName, int scoreValue, QuerryType querryType, int rankNumber = 0, string _iconUrl = "lzx")
    {
        bg.SetActive(false);
        icon = rankNumber;
        iconUrl = _iconUrl;
        if (rankValue > 0)
        {
            // For the top three the number is written but then hidden, so only the medal sprite
            // set below shows.
            if (rankValue <= 3)
            {
                rankSp.spriteName = "icon_trophy";
                lblRank.gameObject.SetActive(true);
                lblRank.text = "[b]" + rankValue.ToString();
                lblRank.gameObject.SetActive(false);
            }
            else
            {
                rankSp.spriteName = "icon_trophy";
                lblRank.gameObject.SetActive(true);
                lblRank.text = "[b]" + rankValue.ToString();
            }

            // Overrides the trophy sprite with a distinct sprite for each of the first three
            // places.
            if (rankValue == 1)
            {
                rankSp.gameObject.SetActive(true);
                rankSp.spriteName = "diyiming";
            }
            else if (rankValue == 2)
            {
                rankSp.gameObject.SetActive(true);
                rankSp.spriteName = "dierming";
            }
            else if (rankValue == 3)
            {
                rankSp.gameObject.SetActive(true);
                rankSp.spriteName = "disanming";
            }
            if (rankNumber != 0)
            {
                bg.SetActive(true);
            }

            // Picks the score caption; an unknown type falls back to the grade caption.
            switch (querryType.type)
            {
                case 0:
                    typeName = "等级 ：";
                    break;
                case 1:
                    typeName = "金币 ：";
                    break;
                default:
                    typeName = "等级 ：";
                    break;
            }

            lblPlayerName.text = playerName;
            lblScoreName.text = typeName;
            lblScore.text = scoreValue.ToString();
        }
    }
}
#endregion
