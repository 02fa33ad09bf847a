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
            var profile = Start();
            Wait(1);
            Assert.Equal(4, FindSisterManager.Instance.tableSystem.GetTableCount("PropT"));
            Assert.True(File.Exists(Path.Combine(profile, "UserData.xml")));
            Assert.Single(BmobUnity.Users);
            Assert.Equal("登录成功", Text("PromptMgr/labelHint"));
            Assert.True(Find("GlobalUI/bgMusicObj(Clone)").GetComponent<AudioSource>().isPlaying);
            Assert.Contains("SessionStarted YOUR_TALKINGDATA_APP_ID xiaoMi", TalkingDataPlugin.Calls);
        }
    }
}
