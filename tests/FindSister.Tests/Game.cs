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
            GameData.localDataVersion = 1; // a new process
            GameData.isLogin = false;
            TalkingDataPlugin.Calls.Clear();
            Application.OpenedUrls.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            UnityEngine.Random.InitState(7);
            profile ??= Path.Combine(Path.GetTempPath(), "findsister-tests", Guid.NewGuid().ToString("N"));
            Host.Boot(profile, scene);
            return profile;
        }

        /// <summary>A profile folder holding a UserData.xml with these values (version 5 is newer than a new cloud account's).</summary>
        public static string Profile(int grade = 0, int coins = 0, double exp = 0, int level = 1, bool guide = true, int qindex = 10,
            string props = "")
        {
            var dir = Path.Combine(Path.GetTempPath(), "findsister-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "UserData.xml"),
                $"<root><Version>5</Version><Name>tester</Name><Grades>{grade}</Grades><LevelAIndex>{level}</LevelAIndex>" +
                $"<EmpiricalValue>{exp}</EmpiricalValue><Coins>{coins}</Coins><QIndex>{qindex}</QIndex><IsGuide>{guide}</IsGuide>" +
                $"<PropsState>{props}</PropsState></root>");
            return dir;
        }

        /// <summary>Starts from the start scene and waits until the menu is up.</summary>
        public static string Menu(string profile = null, bool keepCloud = false)
        {
            profile = Start(keepCloud: keepCloud, profile: profile);
            Wait(8);
            Assert.Equal("2-Main", Engine.ActiveScene.name);
            return profile;
        }

        public static string Saved(string profile, string node) =>
            System.Xml.Linq.XDocument.Load(Path.Combine(profile, "UserData.xml")).Root.Element(node).Value;

        /// <summary>A profile's props node: counts for the props 1 to 4.</summary>
        public static string Props(params int[] counts) => string.Concat(counts.Select((n, i) =>
            $"<Prop{i + 1}><number>{n}</number><NAME>{new[] { "加时", "五倍金币", "自动答题", "双倍金币" }[i]}</NAME><INDEX>{i + 1}</INDEX></Prop{i + 1}>"));

        /// <summary>From the menu into a round of level 1, up to the question intro.</summary>
        public static string Round(string profile)
        {
            Menu(profile);
            Do("click SingleBtn");
            Wait(4);
            Assert.Equal("3-Game", Engine.ActiveScene.name);
            return profile;
        }

        /// <summary>The icon names that answer the current question.</summary>
        public static string[] Answers() =>
            ((QuestionsData)GameFacade.Instance.GETTableData("QuestionT", GameFacade.Instance.GetCurrentqd())).Anss.Cast<string>().ToArray();

        /// <summary>The icon a flying box shows, from its texture ("ARka_ludi_老虎" shows 老虎, "daoju_2" prop 2).</summary>
        public static string Icon(GameObject yuanbox)
        {
            var r = yuanbox.GetComponent<Renderer>();
            if (!r.enabled || r.material.mainTexture == null || !yuanbox.GetComponent<Collider>().enabled) return null;
            var n = r.material.mainTexture.name;
            return n.Substring(n.LastIndexOf('_') + 1);
        }

        /// <summary>Waits up to the given seconds for a flying box whose icon fits, aims at it and taps the screen.</summary>
        public static string Tap(System.Func<string, bool> fits, float within = 16, string box = "yuanbox", System.Action aimed = null)
        {
            for (float t = 0; t < within; t += 0.2f)
            {
                var found = UnityEngine.Object.FindObjectsOfType<Transform>().Select(x => x.gameObject)
                    .Where(g => g.name == box && g.activeInHierarchy && Icon(g) != null && fits(Icon(g)) && InLineOfSight(g)).FirstOrDefault();
                if (found != null)
                {
                    Host.Aim(found);
                    var icon = Icon(found);
                    aimed?.Invoke();
                    Do("click Touch");
                    return icon;
                }
                Wait(0.2f);
            }
            return null;
        }

        // Whether the camera's centre ray, once aimed at the box, meets that box first.
        static bool InLineOfSight(GameObject box)
        {
            var cam = Camera.main.transform;
            var ray = new Ray(cam.position, box.transform.position - cam.position);
            return Physics.Raycast(ray, out var hit) && hit.collider.gameObject == box;
        }

        public static string TapRight() => Tap(i => Answers().Contains(i));

        /// <summary>From the start scene's AR button into the AR round, up to its intro.</summary>
        public static string ARRound(string profile)
        {
            Start(profile: profile);
            Wait(1);
            Do("click ARBtn");
            Wait(6);
            Assert.Equal("1-AR", Engine.ActiveScene.name);
            return profile;
        }

        /// <summary>The icons that answer the AR round's current question, found by its text.</summary>
        public static string[] ARAnswers()
        {
            var content = Text("AnsMgr/Barbette/content").TrimEnd();
            var rows = GameMgr.Instance.tableSys.GetTable("QuestionT").GETTableDatas("Content", content);
            return ((QuestionsData)rows[0]).Anss.Cast<string>().ToArray();
        }

        public static string TapCube(System.Func<string, bool> fits, System.Action aimed = null) => Tap(fits, 16, "box", aimed);

        /// <summary>The saved counts of the props 1 to 4.</summary>
        public static string[] SavedProps(string profile)
        {
            var saved = System.Xml.Linq.XDocument.Load(Path.Combine(profile, "UserData.xml")).Root.Element("PropsState").Elements()
                .ToDictionary(e => e.Element("NAME").Value, e => e.Element("number").Value);
            return new[] { "加时", "五倍金币", "自动答题", "双倍金币" }.Select(n => saved[n]).ToArray();
        }

        public static void Do(string command) => Assert.Equal("", Host.Execute(command));
        public static void Wait(float seconds) => Engine.Run(seconds);
        public static GameObject Find(string path) => Host.Find(path);
        public static string Text(string path) => Find(path).GetComponent<UILabel>().text;
        public static bool Logged(string text) => Engine.Logs.Any(l => l.Contains(text));
        public static void NoErrors() => Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }
}
