using System.Linq;
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class ARRoundTests
    {
        static int Time() { var t = Text("AnsMgr/Timer/time").Split(':'); return int.Parse(t[0]) * 60 + int.Parse(t[1]); }
        static int Coins() => int.Parse(Text("ARMgr/UserMgr/coins"));

        [Fact]
        public void AnARRoundPaysRightCubesPunishesWrongOnesAndEndsInTheWinAndGradeUpPanels()
        {
            var profile = ARRound(Profile(exp: 19, coins: 10));
            Assert.Equal("0", Text("ARMgr/UserMgr/grade"));
            Assert.Equal("10", Text("ARMgr/UserMgr/coins"));
            Assert.Equal("tester", Text("ARMgr/UserMgr/name"));
            Assert.Equal("找出", Text("Start/mContainer/content").Substring(0, 2));
            Do("click Start/mContainer/startbtn");
            Wait(1);
            var t = 0;
            Assert.NotNull(TapCube(i => !ARAnswers().Contains(i) && !int.TryParse(i, out _), () => t = Time()));
            Assert.Equal(t - 1, Time());
            int taps = 0;
            while (Find("Win/mContainer") == null && taps < 12)
            {
                if (Find("Start/mContainer/startbtn") != null) Do("click Start/mContainer/startbtn");
                var before = Coins();
                var icon = TapCube(i => ARAnswers().Contains(i), () => t = Time());
                Assert.NotNull(icon);
                taps++;
                Assert.Equal(before + 5, Coins());
                Assert.True(Time() == t + 2 || Time() == 32, t + " " + Time());
                Wait(2);
            }
            Assert.NotNull(Find("Win/mContainer"));
            Assert.StartsWith("使用时间：", Text("Win/mContainer/time"));
            Assert.StartsWith("经验值+", Text("Win/mContainer/exp"));
            Do("click Win/mContainer/next");
            Wait(4);
            Assert.NotNull(Find("Add/mContainer"));
            Assert.Equal("1", Text("Add/mContainer/grade"));
            Assert.Equal("1", Text("ARMgr/UserMgr/grade"));
            Assert.Equal("1", Saved(profile, "Grades"));
            Do("click Add/mContainer/BtnEnter");
            Assert.Null(Find("Add/mContainer"));
            Wait(3);
            Assert.NotNull(Find("Start/mContainer"));
            NoErrors();
        }

        [Fact]
        public void EnoughCoinsContinueTheRoundAfterATimeOut()
        {
            ARRound(Profile(coins: 150));
            Do("click Start/mContainer/startbtn");
            Wait(32);
            Assert.NotNull(Find("Failed/mContainer"));
            Do("click Failed/mContainer/continue");
            Assert.Null(Find("Failed/mContainer"));
            Assert.Equal(30, Time());
            Wait(2);
            Assert.Equal(28, Time());
        }

        [Fact]
        public void TimeOutShowsTheFailPanelWhoseContinueNeedsCoinsAndWhoseResetStartsANewRound()
        {
            ARRound(Profile(coins: 50));
            Do("click Start/mContainer/startbtn");
            Wait(32);
            Assert.NotNull(Find("Failed/mContainer"));
            Do("click Failed/mContainer/continue");
            Assert.NotNull(Find("Failed/mContainer/Propmt"));
            Do("click Failed/mContainer/reset");
            Assert.Null(Find("Failed/mContainer"));
            Wait(3);
            Assert.NotNull(Find("Start/mContainer"));
            NoErrors();
        }

        [Fact]
        public void PropsAreCollectedUsedChainedAndSaved()
        {
            var profile = ARRound(Profile(grade: 100, props: Props(1, 1, 0, 1)));
            string Count(string p) => Text("ARMgr/Props/" + p + "/num");
            Assert.Equal(new[] { "1", "1", "0", "1" }, new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }.Select(Count));
            Assert.False(Find("ARMgr/Props/AutoAns").GetComponent<UIButton>().isEnabled);
            Do("click Start/mContainer/startbtn");
            var prop = TapCube(i => int.TryParse(i, out _));
            Assert.NotNull(prop);
            var name = new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }[int.Parse(prop) - 1];
            Assert.Equal(name == "AutoAns" ? "1" : "2", Count(name));
            var t = Time();
            Do("click ARMgr/Props/AddTime");
            Assert.Equal(t + 10, Time());

            Do("click ARMgr/Props/FiveCoins");
            Assert.Equal(5f, AnsConfig.ansConfig.CoinsPercent);
            Do("click ARMgr/Props/DoubleCoins");
            Assert.Equal(5f, AnsConfig.ansConfig.CoinsPercent); // the higher index waits
            Wait(10.5f);
            Assert.Equal(2f, AnsConfig.ansConfig.CoinsPercent);
            Wait(10.5f);
            Assert.Equal(1f, AnsConfig.ansConfig.CoinsPercent);

            Assert.Equal(new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }.Select(Count), SavedProps(profile));
            NoErrors();
        }

        [Fact]
        public void TheLinksPanelOfTheARSceneGoesBackAndOpensTheShop()
        {
            ARRound(Profile());
            Do("click ARUI/shop/icon");
            Assert.Equal(new[] { "https://shop.gameapp.example/index.htm" }, Application.OpenedUrls);
            Do("click ARUI/back");
            Wait(3);
            Assert.Equal("0-Start", Engine.ActiveScene.name);
        }
    }
}
