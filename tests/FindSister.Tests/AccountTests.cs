/*
 * Exercise login, sign-up and the leaderboard against the BmobUnity.Users table, whose rows the
 * tests edit to set the grade, coins and experience of the device account and of other players.
 * Input is entered with type and click commands. Outcomes are read from the PromptMgr hint label,
 * the user panel, the logged-in BmobMgr user and PlayerPrefs.
 */
using System.Linq;
using cn.bmob.api;
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class AccountTests
    {
        const string User = "UserLogin/anchor_topLeft/User";

        [Fact]
        public void EnteringTheMenuLogsTheDeviceAccountInAndFillsTheUserPanel()
        {
            Start();
            Wait(1);
            var row = BmobUnity.Users[0]; // the cloud account's own values, the same version as the profile
            // These values are set one second in, and the menu shown seven seconds later must
            // display them rather than the profile's.
            row["grade"] = 4; row["coin"] = 300; row["exp"] = 350;
            Wait(7);
            Assert.Equal("2-Main", Engine.ActiveScene.name);
            Assert.Equal(row["name"], Text(User + "/name"));
            Assert.Equal("4", Text(User + "/gradePanel/grade"));
            Assert.Equal("300", Text(User + "/coinPanel/coin"));
            Assert.Equal("350", Text(User + "/expPanel/exp"));
            NoErrors();
        }

        [Fact]
        public void LoginRefusesBadInputAndWrongPasswordThenLogsIn()
        {
            Menu(Profile());
            Do("click InputAccBtn");
            // Opening the login panel pre-fills the device account name.
            Assert.Equal(GameData.autoAccount, Find("PanelLogin/bg/labelAccount/account").GetComponent<UIInput>().value);
            // Typing nothing empties the account field, and the refusal appears at once with no
            // wait.
            Do("type PanelLogin/bg/labelAccount/account ");
            Do("click PanelLogin/SignInBtn");
            Assert.Equal("登录的用户名不能为空！", Text("PromptMgr/labelHint"));
            Do("type PanelLogin/bg/labelAccount/account " + GameData.autoAccount);
            // A three-character password falls outside the 4 to 16 range.
            Do("type PanelLogin/bg/labelPwd/password 123");
            Do("click PanelLogin/SignInBtn");
            Assert.Equal("登录的密码长度不合法，应该在4-16个字符之内！", Text("PromptMgr/labelHint"));
            Do("type PanelLogin/bg/labelPwd/password 654321");
            Do("click PanelLogin/SignInBtn");
            Wait(0.2f);
            Assert.Equal("登录失败, 失败原因为：username or password incorrect.", Text("PromptMgr/labelHint"));
            // An unknown error text comes back unchanged, with code 0.
            Assert.Equal(("network timeout", 0), (BmobMgr.Instance.getError("network timeout"), BmobMgr.Instance.getErrorCode("network timeout")));
            Assert.NotNull(Find("UserLogin/PanelLogin"));
            Do("type PanelLogin/bg/labelPwd/password 123456");
            Do("click PanelLogin/SignInBtn");
            Wait(0.2f);
            Assert.Equal("登录成功", Text("PromptMgr/labelHint"));
            Assert.Null(Find("UserLogin/PanelLogin"));
            Assert.NotNull(Find(User));
            Assert.Equal("", PlayerPrefs.GetString("localPwd")); // the password is not stored
            Do("click InputAccBtn");
            // Reopening the login panel still fills in the password typed at login.
            Assert.Equal("123456", Find("PanelLogin/bg/labelPwd/password").GetComponent<UIInput>().value);
            Do("click PanelLogin/ReturnBtn");
            // Returning closes the panel and leaves the player logged in.
            Assert.NotNull(Find(User));
        }

        [Fact]
        public void SignUpRefusesBadInputAndTakenNamesThenRegistersAndShowsTheNewUser()
        {
            Menu(Profile());
            Do("click InputAccBtn");
            Do("click PanelLogin/SignUpBtn");
            Do("type PanelSignUp/labelAccount/account lily");
            Do("type PanelSignUp/labelPwd/password abcd");
            Do("type PanelSignUp/labelRepeadPwd/repeadPwd abce");
            Do("click PanelSignUp/SignUpBtn");
            Assert.Equal("请确保两次输入的密码一致！", Text("PromptMgr/labelHint"));
            // The password ab and the repeat abce still differ, yet the invalid-password message
            // appears, so length is checked before the match.
            Do("type PanelSignUp/labelPwd/password ab");
            Do("click PanelSignUp/SignUpBtn");
            Assert.Equal("注册的密码不合法！", Text("PromptMgr/labelHint"));
            Do("type PanelSignUp/labelAccount/account " + GameData.autoAccount);
            Do("type PanelSignUp/labelPwd/password abcd");
            Do("type PanelSignUp/labelRepeadPwd/repeadPwd abcd");
            Do("click PanelSignUp/SignUpBtn");
            Wait(0.2f);
            // The server's refusal text follows the fixed prefix.
            Assert.Equal("注册失败, 失败原因为：username '" + GameData.autoAccount + "' already taken.", Text("PromptMgr/labelHint"));
            Do("type PanelSignUp/labelAccount/account lily");
            Do("click PanelSignUp/SignUpBtn");
            Wait(0.5f);
            // Two rows: the device account and lily.
            Assert.Equal(2, BmobUnity.Users.Count);
            Assert.Null(Find("UserLogin/PanelSignUp"));
            Assert.Equal("0", Text(User + "/gradePanel/grade"));
            Assert.Equal("lily", BmobMgr.Instance.userData.username);
            // UserLogin's own sign-up logs the new account in, and a taken one with the password given
            UserLogin.Instance.Regist("mia", "abcd");
            Wait(0.5f);
            Assert.Equal("mia", BmobMgr.Instance.userData.username);
            UserLogin.Instance.Regist("lily", "abcd");
            Wait(0.5f);
            Assert.Equal("lily", BmobMgr.Instance.userData.username);
        }

        [Fact]
        public void LeaderboardRanksByGradeOrCoinsAndMarksThePlayer()
        {
            Menu(Profile(grade: 5, coins: 10));
            // two more players on the cloud
            foreach (var (name, grade, coin) in new[] { ("amy", 9, 5), ("bob", 2, 900) })
            {
                // Each sign-up logs the new account in, so bob, the last, is the player
                // afterwards.
                Do("click InputAccBtn"); Do("click PanelLogin/SignUpBtn");
                Do("type PanelSignUp/labelAccount/account " + name);
                Do("type PanelSignUp/labelPwd/password abcd");
                Do("type PanelSignUp/labelRepeadPwd/repeadPwd abcd");
                Do("click PanelSignUp/SignUpBtn");
                Wait(0.5f);
                // Each new account's cloud row is edited after sign-up, so the ranking reads these
                // grade and coin values.
                var row = BmobUnity.Users.Last(); row["grade"] = grade; row["coin"] = coin;
            }
            Do("click RankBtn");
            Wait(0.2f);
            var grid = Find("ItemScrollView/UIGrid").transform;
            Assert.Equal(3, grid.childCount);
            // Sorted by grade, highest first: amy 9, the device account 5, bob 2.
            Assert.Equal(new[] { "9", "5", "2" }, Enumerable.Range(0, 3).Select(i => grid.GetChild(i).Find("Score").GetComponent<UILabel>().text));
            Assert.Equal("diyiming", grid.GetChild(0).Find("RankSp").GetComponent<UISprite>().spriteName);
            Assert.Equal("我的排名：第3名", Text("Content/lblMyRank")); // bob is logged in, grade 2
            // The player's own row, third by grade, has its BG highlight on.
            Assert.True(grid.GetChild(2).Find("BG").gameObject.activeSelf);
            // Btn2 ranks by coins, so bob's 900 leads and the score label switches to coins.
            Do("click BtnGrup/Btn2");
            Wait(0.2f);
            Assert.Equal("900", grid.GetChild(0).Find("Score").GetComponent<UILabel>().text);
            Assert.Equal("金币 ：", grid.GetChild(0).Find("ScoreName").GetComponent<UILabel>().text);
            Assert.Equal("我的排名：第1名", Text("Content/lblMyRank"));
            // Calling ShowWindow on an open leaderboard and then closing it must remove UIRank
            // altogether.
            Find("UIRank").GetComponent<UIRank>().ShowWindow();
            Do("click RankPanel/BtnClose");
            Assert.Null(Find("UIRank"));
            // With no network the query is refused and the tip panel shows the failure.
            Application.internetReachability = NetworkReachability.NotReachable;
            Do("click RankBtn");
            Wait(0.2f);
            Assert.Equal("查询失败，请检查网络连接!", Text("NetTipPanel/NetTip"));
        }

        [Fact]
        public void RankListManagerLogsWhatItIsGiven()
        {
            Engine.Reset();
            // RankListManager is constructed directly with new, and SortiTem must still log the
            // field name between dashes.
            new RankListManager().SortiTem("grade");
            Assert.Contains("-------grade---------", Engine.Logs);
        }
    }
}
