/*
 * Play the AR question round through the Game helpers and read the clock and coin labels after
 * each cube tap. TapCube picks a cube by name: names in ARAnswers are right answers, numeric names
 * are props and anything else is wrong. PlayToWin answers right until the win panel appears, and
 * the tests check timing, coins, experience, stars, the fail panel, props and the scene links.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class ARRoundTests
    {
        /// <summary>
        /// Parses the timer label as minutes:seconds into seconds, so "01:05" gives 65.
        /// </summary>
        static int Time() { var t = Text("AnsMgr/Timer/time").Split(':'); return int.Parse(t[0]) * 60 + int.Parse(t[1]); }
        static int Coins() => int.Parse(Text("ARMgr/UserMgr/coins"));

        // Plays the current AR round to its win panel: the seconds left at each right tap and at each completed
        // question, the number of questions, and the experience the right taps earn.
        static (int all, int done, int questions, int exp) PlayToWin()
        {
            // taps caps the loop at twelve right taps, so a round that never reaches the win panel
            // fails the NotNull check below instead of looping forever.
            int all = 0, done = 0, questions = 0, exp = 0, taps = 0;
            while (Find("Win/mContainer") == null && taps < 12)
            {
                if (Find("Start/mContainer/startbtn") != null) Do("click Start/mContainer/startbtn");
                var before = Coins();
                var t = 0;
                var difficulty = 0;
                // The callback captures the clock and the current question's difficulty ahead of
                // the tap, looking the question up in QuestionT by its content text.
                var icon = TapCube(i => ARAnswers().Contains(i), () =>
                {
                    t = Time();
                    difficulty = ((QuestionsData)GameMgr.Instance.tableSys.GetTable("QuestionT").GETTableDatas("Content", Text("AnsMgr/Barbette/content").TrimEnd())[0]).difficulty;
                });
                Assert.NotNull(icon);
                taps++;
                Assert.Equal(before + 5, Coins());
                Assert.Equal("+5金币", Find("eff_addcoinsLabel(Clone)/label").GetComponent<UILabel>().text);
                // A right tap adds two seconds, so 20 becomes 22, unless the clock reads 32 after
                // it.
                Assert.True(Time() == t + 2 || Time() == 32, t + " " + Time());
                all += t;
                // Experience per right tap is Empiritical plus difficulty times Empirvalue, so
                // difficulty 2 with values 10 and 5 gives 20.
                exp += AnsConfig.ansConfig.Empiritical + difficulty * AnsConfig.ansConfig.Empirvalue;
                // A question is complete when the left label equals the total label with slash and
                // spaces trimmed, e.g. "3" and "/3"; only then does t count into done.
                if (Text("AnsMgr/Barbette/left").Trim() == Text("AnsMgr/Barbette/all").Trim('/', ' ')) { done += t; questions++; }
                Wait(3); // a next question's intro names it after 2 s
            }
            Assert.NotNull(Find("Win/mContainer"));
            return (all, done, questions, exp);
        }

        [Fact]
        public void AnARRoundPaysRightCubesPunishesWrongOnesAndEndsInTheWinAndGradeUpPanels()
        {
            // Starts at grade 0 with 19 experience and 10 coins; the win below lifts the grade to
            // 1 with a 50-coin bonus.
            var profile = ARRound(Profile(exp: 19, coins: 10));
            Assert.Equal("0", Text("ARMgr/UserMgr/grade"));
            Assert.Equal("10", Text("ARMgr/UserMgr/coins"));
            Assert.Equal("tester", Text("ARMgr/UserMgr/name"));
            Assert.Equal("找出", Text("Start/mContainer/content").Substring(0, 2));
            Do("click Start/mContainer/startbtn");
            Wait(1);
            var t = 0;
            // A wrong cube is neither an answer nor a numeric prop, and it costs one second, so 30
            // becomes 29.
            Assert.NotNull(TapCube(i => !ARAnswers().Contains(i) && !int.TryParse(i, out _), () => t = Time()));
            Assert.Equal(t - 1, Time());
            var (all, done, questions, exp) = PlayToWin();
            // done is the seconds left summed over completed questions and is shown as mm:ss, so
            // 75 reads 01:15.
            Assert.Equal($"使用时间：{done / 60:00}:{done % 60:00}", Text("Win/mContainer/time"));
            // GetStarLevel gets all, the seconds summed over every right tap, divided by 30 per
            // question, e.g. 45 over 2 questions gives 0.75; star n is lit exactly when n is at
            // most the level it returns.
            var stars = Formula.GetStarLevel((float)all / (30 * questions));
            Assert.Equal(new[] { 1, 2, 3 }.Select(n => n <= stars), Enumerable.Range(1, 3).Select(n => Find("Win/mContainer/star" + n).GetComponent<UIToggle>().value));
            Assert.Equal("经验值+" + exp + "点", Text("Win/mContainer/exp"));
            var shown = Time();
            Wait(15); // a won round stays won
            Assert.Equal(shown, Time());
            Assert.Null(Find("Failed/mContainer"));
            var coins = Coins();
            // next opens the grade-up panel, whose 50 coins are added to the coin label and saved
            // along with the new grade.
            Do("click Win/mContainer/next");
            Wait(4);
            Assert.NotNull(Find("Add/mContainer"));
            Assert.Equal("1", Text("Add/mContainer/grade"));
            Assert.Equal("+50", Text("Add/mContainer/coins"));
            Assert.Equal(coins + 50, Coins());
            Assert.Equal("1", Text("ARMgr/UserMgr/grade"));
            Assert.Equal("1", Saved(profile, "Grades"));
            Assert.Equal((coins + 50).ToString(), Saved(profile, "Coins"));
            Do("click Add/mContainer/BtnEnter");
            Assert.Null(Find("Add/mContainer"));
            Wait(3);
            Assert.NotNull(Find("Start/mContainer"));
            var second = PlayToWin();
            Assert.Equal("经验值+" + second.exp + "点", Text("Win/mContainer/exp")); // this round's own
            NoErrors();
        }

        [Fact]
        public void TheNextQuestionsTimerWaitsForItsIntro()
        {
            ARRound(Profile());
            Do("click Start/mContainer/startbtn");
            while (Find("Start/mContainer") == null)
            {
                Assert.NotNull(TapCube(i => ARAnswers().Contains(i)));
                Wait(2);
            }
            var t = Time();
            var reads = 0;
            // The clock must hold still at every half-second read for as long as the intro stays
            // up.
            for (; Find("Start/mContainer") != null; reads++)
            {
                Assert.Equal(t, Time());
                Wait(0.5f);
            }
            Assert.True(reads > 15, reads.ToString()); // the intro and its ten-second countdown
            Wait(2);
            Assert.Equal(t - 2, Time());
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
            // Continuing costs 100 coins, taking 150 to 50, and restarts the clock at 30 seconds.
            Assert.Equal(50, Coins());
            Assert.Equal(30, Time());
            Wait(2);
            Assert.Equal(28, Time());
        }

        [Fact]
        public void TimeOutShowsTheFailPanelWhoseContinueNeedsCoinsAndWhoseResetStartsANewRound()
        {
            ARRound(Profile(coins: 50));
            Do("click Start/mContainer/startbtn");
            Wait(5);
            int Flying() => Object.FindObjectsOfType<BoxCollider>().Count(c => c.name == "box" && c.enabled);
            Assert.True(Flying() >= 2);
            Object.FindObjectOfType<CubeMgr>().ClearICON(); // every flying cube goes back
            Assert.Equal(0, Flying());
            Wait(27);
            Assert.NotNull(Find("Failed/mContainer"));
            // With 50 coins, below the 100 that continuing costs, continue only shows the Propmt
            // prompt.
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
            // Props(2, 1, 0, 1) gives the counts in the order AddTime, FiveCoins, AutoAns,
            // DoubleCoins, and a prop cube's numeric name is its 1-based index in that order.
            var profile = ARRound(Profile(grade: 100, props: Props(2, 1, 0, 1)));
            string Count(string p) => Text("ARMgr/Props/" + p + "/num");
            Assert.Equal(new[] { "2", "1", "0", "1" }, new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }.Select(Count));
            Assert.False(Find("ARMgr/Props/AutoAns").GetComponent<UIButton>().isEnabled);
            Do("click Start/mContainer/startbtn");
            var prop = TapCube(i => int.TryParse(i, out _));
            Assert.NotNull(prop);
            var name = new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }[int.Parse(prop) - 1];
            // Collecting adds one, so the expected count is the starting count plus one.
            Assert.Equal(name == "AutoAns" ? "1" : name == "AddTime" ? "3" : "2", Count(name));
            var t = Time();
            var addTimes = int.Parse(Count("AddTime"));
            Do("click ARMgr/Props/AddTime"); // one tap, one prop
            // AddTime adds ten seconds, so 25 becomes 35.
            Assert.Equal(t + 10, Time());
            Assert.Equal((addTimes - 1).ToString(), Count("AddTime"));

            Do("click ARMgr/Props/FiveCoins");
            Assert.Equal(5f, AnsConfig.ansConfig.CoinsPercent);
            Do("click ARMgr/Props/DoubleCoins");
            Assert.Equal(5f, AnsConfig.ansConfig.CoinsPercent); // the higher index waits
            Wait(10.5f);
            // Once FiveCoins runs out, the waiting DoubleCoins takes over at 2, and ten seconds
            // later the multiplier is back to 1.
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
