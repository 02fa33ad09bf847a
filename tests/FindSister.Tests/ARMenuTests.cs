/*
 * Drive the AR main menu through the Game helpers: a scene is started with a test profile, game
 * time is advanced with Wait, objects are read by hierarchy path, taps are sent as Do commands,
 * and NoErrors ends each test.
 */
using UnityEngine;
using Xunit;
using static FindSister.Tests.Game;

namespace FindSister.Tests
{
    public class ARMenuTests
    {
        [Fact]
        public void UserPanelShowsTheProfile()
        {
            Start("2-Main-AR", profile: Profile(grade: 2, coins: 150, exp: 100));
            Wait(2);
            Assert.Equal("2", Text("MainMgr/UserMgr/grade"));
            Assert.Equal("150", Text("MainMgr/UserMgr/coins"));
            Assert.Equal("tester", Text("MainMgr/UserMgr/name"));
            // Compared to three decimal places, so float rounding in the experience bar's fraction
            // does not fail the test.
            Assert.Equal(0.2f, Find("MainMgr/UserMgr/exp").GetComponent<UISlider>().value, 3);
            NoErrors();
        }

        [Fact]
        public void LevelListAnnouncesANewUnlockStoresItAndStartsTheSelectedLevelWhoseBackReturns()
        {
            var profile = Start("2-Main-AR", profile: Profile(grade: 1));
            Wait(2);
            var grid = Find("MainMgr/LevelMgr/levelITems/Grid").transform;
            Assert.Equal(4, grid.childCount);
            Assert.NotNull(Find("levelITems/Grid/2/unlocked"));
            Assert.NotNull(Find("levelITems/Grid/3/locked"));
            Assert.Equal("youxijiesuo_2", Find("MessabeObj/Messagetitle").GetComponent<UISprite>().spriteName);
            // Level 1's toggle is expected to be selected, and LevelAIndex saved as 2, only after
            // these further three seconds, once the unlock notice is up.
            Wait(3);
            Assert.Equal("2", Saved(profile, "LevelAIndex"));
            Assert.True(Find("levelITems/Grid/1").GetComponent<UIToggle>().value);
            Do("click MessabeObj/btn");
            Assert.Null(Find("MessabeObj"));
            Do("click levelITems/Grid/1");
            Wait(3);
            Assert.Equal("3-Game", Engine.ActiveScene.name);
            Do("click GameUI/back");
            Wait(3);
            Assert.Equal("2-Main-AR", Engine.ActiveScene.name);
            NoErrors();
        }
    }
}
