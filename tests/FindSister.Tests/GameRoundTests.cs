/*
 * Plays rounds in the game scene through the Game helpers. Round puts a prepared profile into a
 * round and returns it, so Saved and SavedProps can read what was stored. Do clicks or double-taps
 * a named object, Text and Find read the scene, and Wait lets that many seconds pass. The tests
 * cover a full winning round, running out of time, the intro countdown and the four props. Each
 * checks the visible UI, the facade's answer state and, where it matters, the saved profile.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class GameRoundTests
    {
        /// <summary>
        /// Reads the coin count shown in the game UI; int.Parse throws if the label is not a plain
        /// number, which fails the test.
        /// </summary>
        static int Coins() => int.Parse(Text("GameUI/UserInfo/coins"));

        [Fact]
        public void ARoundPaysRightIconsIgnoresWrongOnesAndEndsInTheWinPanelAndAGradeUp()
        {
            var profile = Round(Profile(qindex: 0));
            // The intro text must equal the current question's content from the QuestionT table
            // plus a trailing space; if that row is not QuestionsData the expected value is null
            // and the check fails.
            Assert.Equal(GameFacade.Instance.GETTableData("QuestionT", GameFacade.Instance.GetCurrentqd()) is QuestionsData q ? q.Content + " " : null,
                Text("StartUI/content"));
            Assert.Equal("X1", Text("StartUI/anscount"));
            Do("click startbtn");
            Assert.Equal(AnsState.Answering, GameFacade.Instance.gameState.GetState());
            Do("click AnsUI/RePlaybtn");
            Assert.Equal("qingzhaochu_yin", Find("AnsUI/QuestionAudio").GetComponent<AudioSource>().clip.name);
            Assert.True(Find("AnsUI/QuestionAudio").GetComponent<AudioSource>().isPlaying);
            // An icon that is neither an answer nor prefixed "daoju" must exist, and tapping it
            // pays nothing, so coins stay at 0.
            Assert.NotNull(Tap(i => !Answers().Contains(i) && !i.StartsWith("daoju")));
            Assert.Equal(0, Coins());
            int questions = 0;
            // Capped at 5 questions so a round that never shows WinUI ends the loop instead of
            // hanging; each right tap must pay exactly one coin, and a new question may first
            // reopen StartUI.
            while (Find("WinUI") == null && questions < 5)
            {
                if (Find("StartUI") != null) Do("click startbtn");
                var before = Coins();
                Assert.NotNull(TapRight());
                questions++;
                Assert.Equal(before + 1, Coins());
                Wait(2);
            }
            // Three right answers end the round, leaving 3 coins; the grade-up's +50 then gives
            // the saved 53 checked below.
            Assert.Equal(3, questions);
            Assert.StartsWith("使用时间：", Text("WinUI/time"));
            Assert.Equal("经验值+24点", Text("WinUI/exp"));
            Assert.True(Find("WinUI/star1").GetComponent<UIToggle>().value);
            Do("click WinUI/next");
            Wait(4);
            // Winning takes the profile from grade 0 to 1, and both values are already saved
            // before the panel is closed.
            Assert.Equal("1", Text("AddGradeUI/grade"));
            Assert.Equal("+50", Text("AddGradeUI/coins"));
            Assert.Equal("1", Saved(profile, "Grades"));
            Assert.Equal("53", Saved(profile, "Coins"));
            Do("click AddGradeUI/BtnEnter");
            Assert.Null(Find("AddGradeUI"));
            Wait(3);
            Assert.NotNull(Find("StartUI"));
            NoErrors();
        }

        [Fact]
        public void TimeRunningOutShowsTheFailPanelWhereContinueCostsCoinsAndRestartBegins()
        {
            // With 120 coins one continue costs 100 and leaves 20, too few for a second one.
            Round(Profile(coins: 120));
            Do("click startbtn");
            // The answer time is 30 s, so after 21 s the timer turns red and shows its countdown
            // effect, and 10 s more runs it out.
            Wait(21);
            Assert.Equal(new Color(1, 0, 0), Find("Timer/TimerTxt").GetComponent<UILabel>().color);
            Assert.NotNull(Find("Timer/eff_daojishi"));
            Wait(10);
            Assert.NotNull(Find("FailedUI"));
            Do("click FailedUI/continue");
            Assert.Null(Find("FailedUI"));
            Assert.Equal(20, Coins());
            Assert.Equal(AnsState.Answering, GameFacade.Instance.gameState.GetState());
            // Continue resumes answering with a fresh timer, so 31 s runs it out again; with only
            // 20 coins the second continue shows the prompt and takes nothing.
            Wait(31);
            Do("click FailedUI/continue");
            Assert.NotNull(Find("FailedUI/Propmt"));
            Assert.Equal(20, Coins());
            Do("click FailedUI/reset");
            Assert.Null(Find("FailedUI"));
            Wait(2);
            Assert.NotNull(Find("StartUI"));
            Assert.Equal(AnsState.Waiting, GameFacade.Instance.gameState.GetState());
            Do("click GameUI/back");
            Wait(3);
            // Back from the game returns to the main menu scene.
            Assert.Equal("2-Main", Engine.ActiveScene.name);
            NoErrors();
        }

        [Fact]
        public void TheIntroCountsDownAndStartsByItself()
        {
            // With no click, the 10 s intro countdown starts the round by itself within 15 s.
            Round(Profile());
            Assert.Equal("00:10", Text("StartUI/timetxt"));
            Wait(15);
            Assert.Null(Find("StartUI"));
            Assert.Equal(AnsState.Answering, GameFacade.Instance.gameState.GetState());

            Round(Profile(qindex: 0)); // started by its button during the countdown, the next intro still waits 3 s
            Wait(4);
            Do("click startbtn");
            Assert.NotNull(TapRight());
            while (Find("StartUI") == null) Wait(0.1f);
            Wait(2.5f);
            Assert.Equal("00:10", Text("StartUI/timetxt"));
        }
    
        /// <summary>
        /// Reads a prop's count label by its object name under Props.
        /// </summary>
        static string Count(string prop) => Text("Props/" + prop + "/num");

        /// <summary>
        /// Lets the answer feedback finish, then starts the next question if its intro is showing.
        /// </summary>
        static void NextQuestion()
        {
            Wait(2);
            if (Find("StartUI") != null) Do("click startbtn");
        }

        [Fact]
        public void PropsShowCountsAndWorkWhileAnswering()
        {
            // Props(1, 1, 1, 0) gives one each of AddTime, FiveCoins and AutoAns and no
            // DoubleCoins, in the order the labels are read below; a prop with count 0 has its
            // button disabled.
            var profile = Round(Profile(qindex: 0, props: Props(1, 1, 1, 0)));
            Assert.Equal(new[] { "1", "1", "1", "0" }, new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }.Select(Count));
            Assert.False(Find("Props/DoubleCoins").GetComponent<UIButton>().isEnabled);
            Do("click startbtn");
            Wait(1);
            var normal = Find("Effects/normal").GetComponent<UISprite>();
            Assert.True(normal.enabled);
            // One second into the 30 s answer time; AddTime adds 10 s and spends its only copy.
            Assert.Equal("00:29", Text("Timer/TimerTxt"));
            Do("click Props/AddTime");
            Assert.Equal("00:39", Text("Timer/TimerTxt"));
            Assert.Equal("0", Count("AddTime"));

            // FiveCoins sets the coin multiplier to 5 and PropState to 2 and hides the normal
            // effect while its slider shows. A right answer then pays 5 instead of 1, and after
            // about 10 s all three return to 1, 0 and shown.
            Do("click Props/FiveCoins");
            Assert.Equal(5f, AnsConfig.ansConfig.CoinsPercent);
            Assert.Equal(2, GameFacade.Instance.PropState);
            Assert.False(normal.enabled);
            Wait(0.1f);
            Assert.NotNull(Find("Props/FiveCoins/slider"));
            Assert.NotNull(TapRight());
            Assert.Equal(5, int.Parse(Text("GameUI/UserInfo/coins")));
            Wait(11);
            Assert.Equal(1f, AnsConfig.ansConfig.CoinsPercent);
            Assert.Equal(0, GameFacade.Instance.PropState);
            Assert.True(normal.enabled);
            Assert.Null(Find("Props/FiveCoins/slider"));

            NextQuestion();
            // Tapping an icon named by a number from 1 to 4 awards that prop, indexed into the
            // same order as the labels. Its count rises by one: AutoAns from 1 to 2, any other
            // from 0 to 1.
            var prop = Tap(i => int.TryParse(i, out _));
            Assert.NotNull(prop);
            var name = new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }[int.Parse(prop) - 1];
            Assert.Equal(name == "FiveCoins" || name == "AddTime" ? "1" : name == "AutoAns" ? "2" : "1", Count(name));

            // AutoAns marks a right answer with an eff_auto effect under its yuanbox; the loop
            // polls every 0.5 s for up to 12 s, and the count then drops by one from what the tap
            // above left.
            Do("click Props/AutoAns");
            Wait(2.5f);
            var marked = false;
            for (float t = 0; t < 12 && !marked; t += 0.5f)
            {
                marked = Object.FindObjectsOfType<Transform>().Any(x => x.name == "eff_auto" && x.parent.name == "yuanbox"
                    && Answers().Contains(Icon(x.parent.gameObject)));
                Wait(0.5f);
            }
            Assert.True(marked);
            Assert.NotNull(TapRight());
            Assert.Equal(name == "AutoAns" ? "1" : "0", Count("AutoAns"));
            // The saved profile must hold the same four counts the labels show.
            Assert.Equal(new[] { "AddTime", "FiveCoins", "AutoAns", "DoubleCoins" }.Select(Count), SavedProps(profile));
            NoErrors();
        }
    }
}
