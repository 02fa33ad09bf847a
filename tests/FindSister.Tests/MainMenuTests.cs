/*
 * Checks the main menu scene opened by Menu with a prepared profile: the player info panel, and
 * which levels unlock by grade with the stored announcement of a new one. Also covered are the
 * rule that a first tap selects a level and a second starts it, the mode toggle and the first-run
 * guide.
 */
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void PlayerInfoShowsNameCoinsTwoDigitGradeAndExperienceBar()
        {
            // A grade below 10 is shown padded to two digits.
            Menu(Profile(grade: 2, coins: 150, exp: 100));
            Assert.Equal("tester", Text("UserInfo/userName"));
            Assert.Equal("150", Text("UserInfo/coins"));
            Assert.Equal("02", Text("UserInfo/grade"));
            // grade 2 needs 80 in all, grade 3 180: 100 is a fifth of the way
            Assert.Equal(0.2f, Find("UserInfo/empirical").GetComponent<UISlider>().value, 3);
            NoErrors();
        }

        [Fact]
        public void LevelsUnlockByGradeAndANewUnlockIsAnnouncedAndStored()
        {
            // At grade 3, level 3 is unlocked and level 4 locked, and the unlocked level's message
            // opens; within 5 s its index 3 is saved as LevelAIndex.
            var profile = Menu(Profile(grade: 3));
            Assert.NotNull(Find("LevelGrid/3/unlocked"));
            Assert.NotNull(Find("LevelGrid/4/locked"));
            Assert.Equal("城市", Text("LevelList/Message/Messagetitle"));
            Wait(5);
            Assert.Equal("3", Saved(profile, "LevelAIndex"));
            Assert.True(Find("LevelList/selectPoint/0").GetComponent<UIToggle>().value);
            Do("click LevelList/Message/close");
            Assert.Null(Find("LevelList/Message"));
            Assert.NotNull(Find("LevelList/selectPoint/1"));
            // Next moves the level list to its last page, which sets the scroll bar to 1 and
            // selects the second page point.
            Do("click LevelList/selectPoint/next");
            Assert.Equal(1f, Find("LevelList/selectPoint/scrollBar").GetComponent<UIScrollBar>().value);
            Assert.True(Find("LevelList/selectPoint/1").GetComponent<UIToggle>().value);
            NoErrors();
        }

        [Fact]
        public void ASecondTapOnALevelStartsTheRoundWithIt()
        {
            Menu(Profile(grade: 1));
            // The first tap only selects level 2; a second tap on the same level loads the game
            // scene.
            Do("click LevelGrid/2");
            Assert.Equal(2, FindSisterManager.Instance.levelindex);
            Do("click LevelGrid/2");
            Wait(3);
            Assert.Equal("3-Game", Engine.ActiveScene.name);
        }

        [Fact]
        public void LockedLevelIgnoresTapsAndDoubleTapStarts()
        {
            // At grade 0 only level 1 is open: a tap on level 2 keeps the selection at 1, a double
            // tap on it stays in the menu, and a double tap on level 1 starts the round.
            Menu(Profile(grade: 0));
            Do("click LevelGrid/2");
            Assert.Equal(1, FindSisterManager.Instance.levelindex);
            Do("double LevelGrid/2");
            Wait(3);
            Assert.Equal(("2-Main", 1), (Engine.ActiveScene.name, FindSisterManager.Instance.levelindex));
            Do("double LevelGrid/1");
            Wait(3);
            Assert.Equal("3-Game", Engine.ActiveScene.name);
        }

        [Fact]
        public void TheModelToggleSwitchesMode()
        {
            Menu(Profile());
            // One click on Model leaves ArOrJieNeng false.
            Do("click Model");
            Assert.False(FindSisterManager.Instance.ArOrJieNeng);
        }

        [Fact]
        public void FirstRunGuideShowsOnceAndIsRemembered()
        {
            var profile = Profile(guide: false);
            // Boots with the guide flag false; the loop waits up to 10 s for the menu scene.
            Start(profile: profile);
            for (int i = 0; i < 100 && Engine.ActiveScene.name != "2-Main"; i++) Wait(0.1f);
            Wait(0.5f); // a tap in the menu's first second
            Assert.NotNull(Find("GuideMgr"));
            Do("click GuideMgr");
            Assert.Null(Find("GuideMgr"));
            Wait(3); // nothing in the menu saves an older copy of the profile over it
            Assert.Equal("True", Saved(profile, "IsGuide"));
            Menu(profile);
            Assert.Null(Find("GuideMgr"));
            NoErrors();
        }
    }
}
