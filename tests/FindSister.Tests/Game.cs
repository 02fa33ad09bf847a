// Test helper: starts the game through the Player's scenes on a fresh profile and drives it with the
// Player's commands.
using System;
using System.IO;
using System.Linq;
using cn.bmob.api;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FindSister.Tests
{
    public static class Game
    {
        /// <summary>Forgets the engine and the cloud, points the profile at a new folder and loads the scene.</summary>
        public static string Start(string scene = "0-Start", bool keepCloud = false, string profile = null)
        {
            Engine.Reset();
            Engine.Output = null;
            if (!keepCloud) BmobUnity.Users.Clear();
            TalkingDataPlugin.Calls.Clear();
            Application.OpenedUrls.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            UnityEngine.Random.InitState(7);
            profile ??= Path.Combine(Path.GetTempPath(), "findsister-tests", Guid.NewGuid().ToString("N"));
            Host.Boot(profile, scene);
            return profile;
        }

        public static void Do(string command) => Assert.Equal("", Host.Execute(command));
        public static void Wait(float seconds) => Engine.Run(seconds);
        public static GameObject Find(string path) => Host.Find(path);
        public static string Text(string path) => Find(path).GetComponent<UILabel>().text;
        public static bool Logged(string text) => Engine.Logs.Any(l => l.Contains(text));
        public static void NoErrors() => Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }
}
