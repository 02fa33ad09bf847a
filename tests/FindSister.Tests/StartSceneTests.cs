/*
 * Covers boot and scene changes. Boot loads the tables, writes the profile file, logs in to the
 * cloud through BmobUnity and starts music and analytics. The Loading scene sits between other
 * scenes, and each scene is opened directly. A second start reconciles the local profile with the
 * cloud user row by version.
 */
using System.IO;
using System.Linq;
using cn.bmob.api;
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class StartSceneTests
    {
        [Fact]
        public void BootLoadsTablesCreatesProfileLogsInAndStartsMusicAndAnalytics()
        {
            // A fresh start writes UserData.xml into the profile folder, creates one cloud user
            // and shows the login prompt.
            var profile = Start();
            Wait(1);
            // PropT must hold 4 rows after boot.
            Assert.Equal(4, FindSisterManager.Instance.tableSystem.GetTableCount("PropT"));
            Assert.True(File.Exists(Path.Combine(profile, "UserData.xml")));
            Assert.Single(BmobUnity.Users);
            Assert.Equal("登录成功", Text("PromptMgr/labelHint"));
            Assert.True(Find("GlobalUI/bgMusicObj(Clone)").GetComponent<AudioSource>().isPlaying);
            Assert.Contains("SessionStarted YOUR_TALKINGDATA_APP_ID xiaoMi", TalkingDataPlugin.Calls);
            // The load bar passes 0.3 two seconds into boot, and by eight seconds the main menu is
            // open.
            var bar = Find("MainGameBtn/LoadSlider").GetComponent<UISlider>();
            Wait(1);
            Assert.True(bar.value > 0.3f);
            Wait(6);
            Assert.Equal("2-Main", Engine.ActiveScene.name);
            NoErrors();
            Application.LoadLevel("0-Start"); // the scene's second analytics manager goes, the session stays
            Wait(0.5f);
            Assert.DoesNotContain("SessionStoped", TalkingDataPlugin.Calls);
        }
    

        [Fact]
        public void SceneChangesGoThroughLoadingDisposeTheFacadeAndBackReturns()
        {
            Menu(Profile());
            // MainFacade is disposed within the click itself, before the Loading scene shows a
            // moment later; the loading panel is gone once 1-url has loaded.
            Do("click urlObj");
            Assert.Null(MainFacade.Instance);
            Wait(0.1f);
            Assert.Equal("Loading", Engine.ActiveScene.name);
            Assert.NotNull(Find("LoadingObj/LoadingPanel"));
            Wait(3);
            Assert.Equal("1-url", Engine.ActiveScene.name);
            Assert.Null(Find("LoadingObj/LoadingPanel"));
            Do("click URL/download/icon");
            // The download icon and the shop button each open one URL, in click order.
            Do("click URL/shop");
            Assert.Equal(new[] { "http://www.gameapp.example/down.php", "https://shop.gameapp.example/index.htm" }, Application.OpenedUrls);
            Do("click URL/back");
            Wait(3);
            Assert.Equal("2-Main", Engine.ActiveScene.name);
            NoErrors();
        }

        [Fact]
        public void EachSceneOpensAndWorksWhenThePlayerStartsOnIt()
        {
            // Starting directly on the main menu still logs in, so the user panel shows the cloud
            // row's name and the rank list holds that single user.
            Start("2-Main");
            Wait(1);
            Assert.Equal(BmobUnity.Users[0]["name"], Text("UserLogin/anchor_topLeft/User/name"));
            Do("click RankBtn");
            Wait(0.2f);
            Assert.Equal(1, Find("ItemScrollView/UIGrid").transform.childCount);
            NoErrors();
            // Entering the game directly, the intro is up after 4 s and its button begins
            // answering.
            Start("3-Game");
            Wait(4);
            Do("click startbtn");
            Assert.Equal(AnsState.Answering, GameFacade.Instance.gameState.GetState());
            NoErrors();
            // In the AR scene the start button removes itself when clicked.
            Start("1-AR");
            Wait(5);
            Do("click startbtn");
            Assert.Null(Find("startbtn"));
            NoErrors();
            Start("1-url");
            Wait(0.1f);
            Do("click URL/shop");
            Assert.Single(Application.OpenedUrls);
            NoErrors();
        }

        [Fact]
        public void ASecondStartLogsTheTakenAccountInAndANewerProfileIsPushed()
        {
            Start();
            Wait(1);
            // keepCloud keeps the first start's user row, so the second start logs into that
            // account instead of creating another. The local grade 4, 300 coins and all-zero props
            // are pushed into it with version 5.
            Start(keepCloud: true, profile: Profile(grade: 4, coins: 300, exp: 350));
            Wait(1);
            Assert.Single(BmobUnity.Users);
            Assert.Equal("登录成功", Text("PromptMgr/labelHint"));
            var row = BmobUnity.Users[0];
            Assert.Equal(4, row["grade"]);
            Assert.Equal(300, row["coin"]);
            Assert.Equal(5, row["version"]);
            // Props are stored as id_count pairs, each ended by a dash, for ids 1 to 4.
            Assert.Equal("1_0-2_0-3_0-4_0-", row["prop"]);
        }

        [Fact]
        public void AnOlderProfileIsReplacedByTheCloud()
        {
            Start();
            Wait(1);
            var row = BmobUnity.Users[0];
            // Version 9 makes the cloud row newer than the local profile, so its grade, coins,
            // version and props overwrite the local ones.
            row["version"] = 9; row["grade"] = 7; row["coin"] = 70; row["prop"] = "2_3-";
            var profile = Start(keepCloud: true, profile: Profile(grade: 1));
            Wait(1);
            Assert.Equal("7", Saved(profile, "Grades"));
            Assert.Equal("70", Saved(profile, "Coins"));
            Assert.Equal("9", Saved(profile, "Version"));
            // Prop id 2 is FiveCoins in the AddTime, FiveCoins, AutoAns, DoubleCoins order; it
            // takes the cloud count of 3 and is looked up here by its display name.
            Assert.Equal(3, FindSisterManager.Instance.userSystem.GetPropNum("五倍金币"));
        }
    }
}
