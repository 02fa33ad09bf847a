/*
 * Tests game components one at a time, each on a small GameObject tree built in code. A test
 * attaches the component under test, advances the engine clock with Wait or Engine.Run, then
 * checks texts, toggles, transforms, logs or saved files. Most tests begin with Engine.Reset, or
 * with Menu or Round from Game, which boot a fresh temp profile folder, so the tests share no
 * objects. LevelList is reused by both level-list tests. The nested Holder and Node types give the
 * reflection and node-tree checks small concrete targets.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static FindSister.Tests.Game;
using static Player.Build;

namespace FindSister.Tests
{
    /// <summary>Components outside the Player's scenes, each on a small layout that the test builds as a host would.</summary>
    public class ComponentTests
    {
        // A UGUI level list as LevelUIManager looks it up, with its item prefab.
        static GameObject LevelList()
        {
            // The prefab is registered before the manager starts, so each item it creates under
            // Content carries a Toggle and the name, grade, lock/ActiveGradeShow and open children
            // that the tests read back.
            Engine.RegisterPrefab("leveliTem", go =>
            {
                go.Add<Toggle>();
                go.Add<LevelUI>(l =>
                {
                    l._nameShowTxt = go.Child("name"); l._nameShowTxt.Add<Text>();
                    l._gradeShowTxt = go.Child("grade"); l._gradeShowTxt.Add<Text>();
                    l._activeGrade = go.Child("lock"); l._activeGrade.Child("ActiveGradeShow").Add<Text>();
                    // The false argument creates the child inactive, like Message below, which the
                    // announcement test expects to be shown and then hidden again.
                    l._activeShow = go.Child("open", false);
                });
            });
            var list = Go("LevelUI");
            list.Add<ToggleGroup>();
            var content = list.Child("Content").Add<RectTransform>();
            // The ScrollRect is pointed at the same Content transform that the items are counted
            // under.
            list.Add<ScrollRect>(s => s.content = content);
            var msg = list.Child("Message", false);
            msg.Child("title").Add<Text>(); msg.Child("grade").Add<Text>();
            // m_Start is called by hand once every field is set; the first test counts the items
            // straight away with no frame run, so the list must be filled inside this call.
            list.Add<LevelUIManager>(m => m.MessabeObj = msg).m_Start();
            return list;
        }

        /// <summary>
        /// At grade 1, two of the four levels are open; the third needs grade 3, so it stays locked
        /// and refuses selection.
        /// </summary>
        [Fact]
        public void UGUILevelListLocksByGradeSelectsAndAnnouncesNewUnlocks()
        {
            // Menu returns the profile folder, and level.xml is read from it at the end of the
            // test.
            var profile = Menu(Profile(grade: 1));
            var ui = LevelList();
            var items = ui.transform.Find("Content");
            Assert.Equal(4, items.childCount);
            Assert.Equal("城市", items.GetChild(2).Find("name").GetComponent<Text>().text);
            // The lock child shows the grade that unlocks the level, here 3 for the third item.
            Assert.Equal("3", items.GetChild(2).Find("lock/ActiveGradeShow").GetComponent<Text>().text);
            Assert.True(items.GetChild(2).Find("lock").gameObject.activeSelf);
            items.GetChild(2).GetComponent<Toggle>().isOn = true; // locked: no choice
            // Tapping the locked toggle leaves the chosen level at 1.
            Assert.Equal(1, FindSisterManager.Instance.levelindex);
            items.GetChild(1).GetComponent<Toggle>().isOn = true;
            // Child index 1 is level 2, so the chosen level is the item's index plus one.
            Assert.Equal(2, FindSisterManager.Instance.levelindex);
            // The refused toggle must also be switched back off, not only ignored.
            Assert.False(items.GetChild(2).GetComponent<Toggle>().isOn);
            Wait(1);
            // After a second, level.xml holds an entry for level 2, which grade 1 has opened.
            Assert.Contains("<Number id=\"2\">", File.ReadAllText(Path.Combine(profile, "level.xml")));
            // On a first run there is no earlier level.xml to compare against, so no unlock
            // message appears.
            Assert.Null(Find("LevelUI/Message"));
        }

        /// <summary>
        /// Seeds level.xml with level 2 saved as locked, so the list sees that level as newly
        /// opened at grade 1.
        /// </summary>
        [Fact]
        public void UGUILevelListAnnouncesALevelUnlockedSinceLastTime()
        {
            var profile = Menu(Profile(grade: 1));
            File.WriteAllText(Path.Combine(profile, "level.xml"),
                "<LEVEL><Number id=\"1\"><isActive>True</isActive></Number><Number id=\"2\"><isActive>False</isActive></Number></LEVEL>");
            var msg = LevelList().transform.Find("Message").gameObject;
            Wait(0.1f);
            // The title names level 2 and is shown within a tenth of a second.
            Assert.Equal("恭喜解锁关卡 海边", msg.transform.Find("title").GetComponent<Text>().text);
            Assert.True(msg.activeSelf);
            Wait(2.5f);
            // By three seconds in total, the message has hidden itself.
            Assert.False(msg.activeSelf);
            // Splitting on level 2's id and taking the second part checks the isActive that
            // follows that entry, not level 1's.
            Assert.Contains("<isActive>True</isActive>", File.ReadAllText(Path.Combine(profile, "level.xml")).Split("id=\"2\"")[1]);
        }

        [Fact]
        public void UGUIPlayerInfoAndRankPieces()
        {
            // With 130 experience at grade 2, the bar is expected to sit exactly halfway.
            Menu(Profile(grade: 2, coins: 7, exp: 130));
            var info = Go("Info");
            var texts = new[] { "name", "coins", "grade" }.Select(n => info.Child(n).Add<Text>()).ToArray();
            var bar = info.Child("exp").Add<Slider>();
            var ugui = info.Add<UserInfoUGUIManager>(u => { u.userName = texts[0].gameObject; u.coins = texts[1].gameObject; u.grade = texts[2].gameObject; u.empirical = bar.gameObject; });
            // Init hands over the facade before m_Start fills the three texts and the slider.
            ugui.Init(MainFacade.Instance);
            ugui.m_Start();
            Assert.Equal(new[] { "tester", "7", "2" }, texts.Select(t => t.text));
            Assert.Equal(0.5f, bar.value, 3);

            var row = Go("Row");
            // Icon gets no Text, so the later UpdateInfo call on it must run without error while
            // Score is updated by child name.
            row.Child("PlayerName").Add<Text>(); row.Child("Score").Add<Text>(); row.Child("Icon");
            var item = row.Add<RankITemBehavior>();
            var rank = Go("RankUI");
            var close = rank.Child("close").Add<Button>();
            rank.Add<RankUIBehavor>(r => r.closebtn = close.gameObject);
            // A short run lets both behaviours finish their start-up before they are driven.
            Wait(0.1f);
            item.UpdateInfo("Score", "99");
            item.UpdateInfo("Icon", "x");
            Assert.Equal("99", row.transform.Find("Score").GetComponent<Text>().text);
            // A null event is enough for the button's click; the close button is expected to
            // deactivate the whole rank panel.
            close.OnPointerClick(null);
            Assert.False(rank.activeSelf);
        }

        [Fact]
        public void OnePagePointAndAnEndlessListScrollWithinTheirEnds()
        {
            // A one-page point pager: tapping next must neither move the scrollbar off 0 nor log
            // an error.
            Engine.Reset();
            var levels = Go("LevelList", active: false); // wakes once the points are wired
            var points = Player.Scenes.SelectPoint(levels);
            levels.SetActive(true);
            // One page means there is no further page for next to reach.
            points.InitPoint(1, string.Empty);
            Assert.True(UICamera.Tap(points.next));
            Assert.Equal(0f, points.m_UIScrollBar.value);
            NoErrors();

            var view = Go("View");
            // A 300-high viewport holds three 100-high rows stacked at y 100, 0 and -100.
            var viewport = view.Child("Viewport").Add<RectTransform>(r => r.sizeDelta = new Vector2(100, 300));
            var content = view.Child("Content").Add<RectTransform>();
            var rows = Enumerable.Range(0, 3).Select(i => content.gameObject.Child("row" + i).Add<RectTransform>(r =>
            {
                r.sizeDelta = new Vector2(100, 100);
                r.localPosition = new Vector3(0, 100 - 100 * i, 0);
            })).ToArray();
            var list = view.Add<NoLimiteScrollView>(s => { s.content = content; s.viewport = viewport; });
            // Lets the scroll view take in its content and viewport before any drag.
            Engine.Run(0.1f);
            // A 10-unit drag leaves the last row's top inside the viewport, so the sibling order
            // must not change.
            list.OnDrag(new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(0, -10) });
            Assert.Same(rows[2], content.GetChild(2)); // its top is still inside the viewport
            // After a further 100 units, the last row has left the viewport and is moved to the
            // front of Content, which is what keeps the list endless.
            list.OnDrag(new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(0, -100) });
            Assert.Same(rows[2], content.GetChild(0));
        }

        [Fact]
        public void ARCanvasPlacesIconImagesInSlotsAndClearsThem()
        {
            // Round brings up the game scene, whose main camera holds the CanvasPoint anchor.
            Round(Profile());
            Camera.main.transform.Find("CanvasPoint").position = new Vector3(1, 2, 3);
            var canvas = Go("Canvas").Add<AnsArrayBehavior>();
            canvas.m_Start();
            // SetCanvasZero moves the SetImage root onto the anchor's position, here (1, 2, 3).
            canvas.SetCanvasZero();
            var root = Object.FindObjectOfType<SetImage>().transform;
            Assert.Equal(new Vector3(1, 2, 3), root.position);
            var icon = new JsonIconData { Name = "cat", width = 2, height = 1, url = "Config/Icons/animal" };
            // TranIndex chooses the slot, PosXIndex and PosYIndex the cell, and the icon's width
            // and height its size.
            GameFacade.Instance.dispatchEvent("SetImage", new AnsUIData { Icon = icon, TranIndex = 1, PosXIndex = 3, PosYIndex = 2 });
            var image = root.Find("group0/slot1").GetChild(0);
            // The image name ends in the url's last segment, the icon name and width X height:
            // animal, cat, 2X1.
            Assert.Equal("ARka_20170815/ARka_animal/ARka_animal_cat_2X1", image.name);
            Assert.Equal(new Vector2(2, 1), image.GetComponent<RectTransform>().sizeDelta);
            // The collider matches the 2 by 1 sprite, with a thin depth of 0.01.
            Assert.Equal(new Vector3(2, 1, 0.01f), image.GetComponent<BoxCollider>().size);
            // x is half the width plus PosXIndex minus 1, minus 1.5: 1 + 3 - 1 - 1.5 = 1.5; y is
            // minus (half the height plus PosYIndex minus 1), plus 1.5: -(0.5 + 1) + 1.5 = 0.
            Assert.Equal(new Vector3(1 + 3 - 1 - 1.5f, -(0.5f + 2 - 1) + 1.5f, 0), image.localPosition);
            // Finishing canvas 0 takes slot 0 out of the rotation, so later indices are shifted
            // onto the remaining slots.
            GameFacade.Instance.dispatchEvent("FinishOnCanvas", 0);
            GameFacade.Instance.dispatchEvent("SetImage", new AnsUIData { Icon = icon, TranIndex = 0 });
            Assert.Equal(2, root.Find("group0/slot1").childCount); // slot 0 is out, index 0 is now slot 1
            GameFacade.Instance.dispatchEvent("ClearAnsIcons", null);
            // Clearing is expected to take effect within a tenth of a second, leaving the slot
            // empty.
            Wait(0.1f);
            Assert.Equal(0, root.Find("group0/slot1").childCount);
        }

        [Fact]
        public void KeepInViewHelpersHoldObjectsNearTheCameraView()
        {
            // Both holders start off-centre in front of a camera facing +z; after three seconds
            // each should sit about 10 degrees to the right.
            Engine.Reset();
            var cam = MainCamera();
            var limited = Go("Limited");
            // The starting offset is atan(60 / 100), about 31 degrees, so the limiter must pull
            // the object inward.
            limited.transform.position = new Vector3(60, 0, 100);
            limited.Add<GYLimite>();
            var sky = Go("Sky");
            sky.transform.position = new Vector3(0, 0, 100);
            sky.transform.rotation = Quaternion.Euler(0, 200, 0); // its back faces 20 degrees to the right
            sky.Add<SkyCtrlManager>();
            Engine.Run(3);
            var local = cam.transform.InverseTransformPoint(limited.transform.position);
            Assert.InRange(Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg, 9.5f, 10.5f);
            // Besides being pulled in, the limited object turns to face the camera.
            Assert.True(Vector3.Angle(limited.transform.forward, cam.transform.position - limited.transform.position) < 1);
            var s = cam.transform.InverseTransformPoint(sky.transform.position);
            Assert.InRange(Mathf.Atan2(s.x, s.z) * Mathf.Rad2Deg, 9.5f, 10.5f);

            var canvas = Go("CanvasRoot");
            canvas.transform.position = new Vector3(0, 0, 5);
            var img = canvas.Child("img");
            img.transform.position = new Vector3(0, 0, 5);
            img.Add<ImageDir>();
            // ImageDir is checked against a camera turned 20 degrees: the image must face the same
            // way as the camera.
            cam.transform.rotation = Quaternion.Euler(0, 20, 0);
            Engine.Run(0.1f);
            Assert.True(Vector3.Angle(img.transform.forward, cam.transform.forward) < 0.1f);
            // The expected depth is 5 / sin 20°, about 14.62, for an image that started 5 ahead.
            Assert.Equal(5 / Mathf.Sin(20 * Mathf.Deg2Rad), img.transform.position.z, 2);

            var uiRoot = Go("UIRoot");
            uiRoot.Add<UIRoot>();
            // The root is raised 10 and pushed 10 ahead of the button, matching the expected tilt
            // of atan(10 / 10) = 45 degrees about x.
            uiRoot.transform.position = new Vector3(0, 10, 10);
            var button = uiRoot.Child("btn");
            button.transform.position = Vector3.zero;
            button.Add<SdianRotate>();
            Engine.Run(0.1f);
            Assert.Equal(45f, button.transform.localEulerAngles.x, 1);
        }

        /// <summary>
        /// While the guide runs, a click reports the box and leaves its collider on; once the guide
        /// is saved as done, a click disables the collider and makes the renderer blink.
        /// </summary>
        [Fact]
        public void GuideBoxDispatchesHitsAndHidesOnceTheGuideIsOver()
        {
            Round(Profile());
            object hit = null;
            // The event payload is an object array whose second item is the hit box's transform.
            GameFacade.Instance.registerEvents("hitboxevent", d => hit = d);
            var guide = Go("Guide");
            var box = guide.Child("box");
            box.Add<MeshRenderer>(); box.Add<BoxCollider>();
            var ui = guide.Add<AnsGuideUI>();
            Wait(0.1f);
            ui.OnClickListener();
            Assert.Equal(box.transform, ((object[])hit)[1]);
            Assert.True(box.GetComponent<BoxCollider>().enabled);
            var mgr = Go("GuideMgr"); mgr.Add<BoxCollider>(); mgr.Add<GuideMgr>();
            new MainFacade(FindSisterManager.Instance.userSystem, FindSisterManager.Instance.tableSystem); // the guide saves through it
            // Tapping the guide manager completes the guide, which is stored as IsGuide on the
            // user system.
            UICamera.Tap(mgr);
            Assert.True(FindSisterManager.Instance.userSystem.IsGuide);
            ui.OnClickListener();
            Assert.False(box.GetComponent<BoxCollider>().enabled);
            Wait(0.5f);
            // Half a second after the click the renderer is on, and half a second later it is off,
            // so the box blinks before hiding.
            Assert.True(box.GetComponent<Renderer>().enabled);
            Wait(0.5f);
            Assert.False(box.GetComponent<Renderer>().enabled);
            NoErrors();
        }

        [Fact]
        public void SmallBehaviours()
        {
            Engine.Reset();
            // With fRate 0.5 and 3 frames, the sprite advances every half second and wraps: at 0.1
            // s frame 0, at 1.2 s frame 2, at 1.7 s frame 3, which wraps to 0.
            var tex = Go("Tex").Add<UISprite>().gameObject.Add<TexAnimation>(t => { t.fRate = 0.5f; t.aniCount = 3; });
            Engine.Run(0.1f);
            Assert.Equal("ani_0", tex.GetComponent<UISprite>().spriteName);
            Engine.Run(1.1f);
            Assert.Equal("ani_2", tex.GetComponent<UISprite>().spriteName);
            Engine.Run(0.5f);
            Assert.Equal("ani_0", tex.GetComponent<UISprite>().spriteName);

            var audio = Go("Audio").Add<AudioSource>().gameObject.Add<QAudioPlay>();
            // Clips are named by the last segment of each path, and they play in the order given,
            // about a second apart.
            audio.SetAudio(new[] { "questionaudio/a", "questionaudio/b" });
            audio.PlayAudio();
            Assert.Equal("a", audio.GetComponent<AudioSource>().clip.name);
            Engine.Run(1.1f);
            Assert.Equal("b", audio.GetComponent<AudioSource>().clip.name);
            Engine.Run(1.1f);
            // After the last clip, the player disables itself.
            Assert.False(audio.enabled);

            var fade = Go("Fade", active: false);
            var widget = fade.Add<UISprite>();
            // The tween starts disabled, so only m_TweenApha can start it once the object is
            // enabled.
            fade.Add<TweenAlpha>(t => { t.from = 0; t.to = 1; t.duration = 1; t.enabled = false; });
            fade.Add<m_TweenApha>();
            fade.SetActive(true);
            Engine.Run(0.5f);
            // Halfway through the one-second tween, alpha is near 0.5.
            Assert.InRange(widget.alpha, 0.4f, 0.6f);
            fade.SetActive(false);
            // Deactivating must reset the widget's alpha to the tween's starting value at once,
            // without running a frame.
            Assert.Equal(0f, widget.alpha);

            // Effect distance 2 with an outline style makes OnFill emit ring copies of the glyph's
            // vertices.
            var label = Go("Label").Add<m_UILable>(l => { l.text = "ab"; l.bitmapFont = new GameObject("font").AddComponent<UIFont>(); l.effectStyle = UILabel.Effect.Outline; l.effectDistance = new Vector2(2, 2); });
            var verts = new BetterList<Vector3>();
            label.OnFill(verts, new BetterList<Vector2>(), new BetterList<Color>());
            // distance 2: rings of copies at radius 0 and 1 around the glyph, 1.4142 radians apart
            var corner = new Vector3(0, -16, 0);
            // Each angle is matched against a point on the radius-1 ring around the glyph corner,
            // to a tolerance of 1e-4.
            foreach (var a in new[] { 0f, 1.4142f, 2.8284f, 4.2426f })
                Assert.Contains(verts.ToArray(), v => Vector3.Distance(v, corner + new Vector3(System.MathF.Cos(a), System.MathF.Sin(a), 0)) < 1e-4f);

            var eff = Go("Eff");
            var anim = eff.Child("a").Add<Animator>(a => a.runtimeAnimatorController = Anim("glow", 1));
            var ps = eff.Child("p").Add<ParticleSystem>();
            // The disabled animator must not stop Play from reaching the other effects.
            eff.Child("off").Add<Animator>(a => a.enabled = false); // no current clip yet
            var play = eff.Add<PropUIEffPlay>();
            Engine.Run(0.5f);
            play.Play();
            // Play restarts the active animator from normalized time 0 and starts the particle
            // system.
            Assert.Equal(0f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
            Assert.True(ps.isPlaying);

            var st = Go("LState");
            var stps = st.Add<ParticleSystem>();
            var stw = st.Add<UISprite>(w => w.alpha = 0);
            var lstate = st.Add<LStateBhv>();
            lstate.Init();
            // State 0 is expected to start the particles and show the widget; state 2 stops them
            // and hides it.
            lstate.UpdateInfo(new List<int> { 0 });
            Assert.True(stps.isPlaying);
            Assert.Equal(1f, stw.alpha);
            lstate.UpdateInfo(new List<int> { 2 });
            Assert.False(stps.isPlaying);
            Assert.Equal(0f, stw.alpha);
            Assert.Null(lstate.CallNode(9999)); // an id that no node owns, on a root

            var test = Go("Test").Add<Test>();
            test.Open();
            // Open logs "hide" at once, and "Test" about a second later.
            Assert.Contains("hide", Engine.Logs);
            Engine.Run(1.1f);
            Assert.Contains("Test", Engine.Logs);
        }

        [Fact]
        public void ProfileStorageReadsBackWhatItSaves()
        {
            Engine.Reset();
            var dir = Path.Combine(Path.GetTempPath(), "findsister-tests", System.Guid.NewGuid().ToString("N"), "deep");
            var xml = new XmlUserData();
            // Props are registered by name and by index before loading, and the saved file's
            // PropsState is read against them.
            xml.AddPropS("加时", 0); xml.AddPropS(1, 0);
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "/old.xml", "<root><Name>old</Name><Coins>12</Coins></root>");
            // The old file has no IsGuide node; loading it must add one to the file while keeping
            // its Coins of 12.
            xml.Initional(dir + "/old.xml");
            Assert.Equal(12, xml.Coins);
            Assert.Contains("<IsGuide>", File.ReadAllText(dir + "/old.xml"));
            xml.Grades = 3; xml.QIndex = 4; xml.IsGuide = true; xml.PropsState["加时"] = 5; xml.Version = 7; xml.LevelAIndex = 2; xml.EmpiricalValue = 8.5;
            xml.SaveInfoToLocal();
            var back = new XmlUserData();
            back.AddPropS("加时", 0); back.AddPropS(1, 0);
            // A second instance reading the same path must get every saved field back, and Name
            // must keep the old file's value.
            back.Initional(dir + "/old.xml");
            Assert.Equal((3, 4, true, 5, 7, 2, 8.5, "old"), (back.Grades, back.QIndex, back.IsGuide, back.PropsState["加时"], back.Version, back.LevelAIndex, back.EmpiricalValue, back.Name));

            var jdir = Path.Combine(Path.GetTempPath(), "findsister-tests", System.Guid.NewGuid().ToString("N"), "json");
            var json = new JsonUserData();
            // The json folder is never created by the test, so Initional must create the path and
            // write the file.
            json.Initional(jdir + "/user.json");
            Assert.True(File.Exists(jdir + "/user.json"));
            json.Coins = 42; json.Grades = 6; json.Name = "j"; json.EmpiricalValue = 3;
            json.SaveInfoToLocal();
            var jback = new JsonUserData();
            jback.Initional(jdir + "/user.json");
            Assert.Equal((42, 6, "j", 3.0), (jback.Coins, jback.Grades, jback.Name, jback.EmpiricalValue));
        }

        [Fact]
        public void SupportServices()
        {
            Engine.Reset();
            var mediator = new Mediator();
            mediator.Init();
            var events = new EventSystem();
            mediator.RegistorObject("EventSystem", events);
            Assert.Same(events, mediator.GetRegstorObject<EventSystem>("EventSystem"));
            mediator.CallMethod("EventSystem", "Init");
            // An unregistered name must throw MethodAccessException rather than be ignored.
            Assert.Throws<System.MethodAccessException>(() => mediator.CallMethod("Nobody", "Init"));

            events.registerEventR("ask", d => "first");
            events.registerEventR("ask", d => "second");
            // With two return handlers on one key, the first registered wins; a key with none
            // gives null.
            Assert.Equal("first", events.dispatchEventR("ask"));
            Assert.Null(events.dispatchEventR("unknown"));

            var heard = new List<string>();
            EventSystem.Callback once = null;
            // The handler removes itself during the dispatch, and the handler after it must still
            // run.
            once = d => { heard.Add("once"); events.deleteEvent("Dispose", once); };
            events.registerEvent("Dispose", once);
            events.registerEvent("Dispose", (EventSystem.Callback)(d => heard.Add("next")));
            events.dispatchEvent("Dispose", 1);
            Assert.Equal(new[] { "once", "next" }, heard);

            // Holder has two private properties, and only the BaseBhv one may be found.
            Assert.Single(GameTool.GetPropertyobjs(new Holder(), "BaseBhv"));
            Assert.Null(new UserHandle(null).CallNode(9999));

            var root = new Node(1); var a = new Node(2); var b = new Node(3); var c = new Node(4);
            root.RegistorID(a); a.RegistorID(b); root.RegistorID(c);
            // The tree is root 1 with children 2 and 4, and 3 under 2; an update for id 4 sent
            // from node 3 must reach node 4.
            b.UpdateInfo(4, "x");
            Assert.Equal("x", c.got);
            // An id that no node owns gives null, both inside the tree and on a lone node.
            Assert.Null(b.GetInfo(99));
            Assert.Null(new Node(9).GetInfo(99));

            var dir = Path.Combine(Path.GetTempPath(), "findsister-tests", System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "text");
            var loaddir = new LoadDir(dir);
            // The text loader is expected to return the file's contents as a string.
            Assert.Equal("text", loaddir.loadsingleObj<LoadObjTxt>("a.txt", "a.txt"));
            loaddir.Dispose();
        }

        /// <summary>
        /// Two private properties, only one of them typed BaseBhv, for the reflection lookup.
        /// </summary>
        class Holder { IAddCoins Coins { get; set; } BaseBhv Bhv { get; set; } }

        /// <summary>
        /// A minimal node: its id comes from the constructor, and it stores the first item of any
        /// update in got.
        /// </summary>
        class Node : UINode
        {
            readonly short id;
            public object got;
            public Node(short id) { this.id = id; }
            protected override void UpdateData(params object[] data) => got = data[0];
            protected override object GetData(params object[] data) => id;
            protected override short GETID() => id;
        }

        /// <summary>
        /// Sorting is checked pairwise with tuple comparison, which orders by indexed, then
        /// TitleIndex, then difficulty.
        /// </summary>
        [Fact]
        public void ConfigTablesReadDottedNumbersSkipCommentsAndSortQuestions()
        {
            Engine.Reset();
            var questions = new QuestionTHandle("Config/Question");
            questions.Init();
            var rows = Enumerable.Range(0, questions.GetTableCount()).Select(i => (QuestionsData)questions.GetObjFromIndex(i)).ToArray();
            Assert.All(rows.Zip(rows.Skip(1)), p => Assert.True(
                (p.First.indexed, p.First.TitleIndex, p.First.difficulty).CompareTo((p.Second.indexed, p.Second.TitleIndex, p.Second.difficulty)) <= 0));

            var culture = System.Globalization.CultureInfo.CurrentCulture;
            var root = Resources.Root;
            try
            {
                // Under de-DE the decimal separator is a comma, so "2.5" must still read as 2.5
                // regardless of the culture.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<prop SerialNum=\"1\" Name=\"加时\" ConfigValue=\"2.5\"/>");
                var prop = new PropData();
                prop.Initional(doc.DocumentElement);
                Assert.Equal(2.5, prop.ConfigValue);

                // Points resource loading at a temp folder holding a single question file.
                Resources.Root = Path.Combine(Path.GetTempPath(), "findsister-tests", System.Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(Resources.Root, "Config/Q"));
                // The file has an XML comment before its only question; a count of 1 shows the
                // comment is skipped.
                File.WriteAllText(Path.Combine(Resources.Root, "Config/Q/sea.xml"), "<questions title=\"海洋\" id=\"4\"><!-- a note -->" +
                    "<question name=\"找出鲸鱼\" questionaudio=\"a\" normalaudio=\"0\" difficulty=\"1\" number=\"1\" anscount=\"1\" timer=\"30\" repeatRate=\"1.5\" answers=\"鲸鱼\"/></questions>");
                var table = new QuestionT();
                table.Initional("Config/Q");
                Assert.Equal(1, table.GetTableCount());
                var handle = new QuestionTHandle("Config/Q");
                handle.Init();
                // repeatRate is a dotted decimal too, and must come back as 1.5.
                Assert.Equal((1, 1.5), (handle.GetTableCount(), ((XmlQuestionData)handle.GetObjFromIndex(0)).repeatRate));
            }
            finally
            {
                // The finally block restores the culture and the resource root, since both are
                // process-wide and would leak into later tests.
                System.Globalization.CultureInfo.CurrentCulture = culture;
                Resources.Root = root;
            }
        }

        [Fact]
        public void AnswerSetsCountAnswersDownAndTheDoubleExperiencePropLasts()
        {
            Round(Profile());
            var answers = new AnswerData();
            // Each question must be answered as many times as its count: AnsRight gives 0 until
            // the last correct answer, 1 on that answer, and 2 for a name outside the set.
            answers.SetQuestion(40);
            var names = answers.GetQds();
            Assert.InRange(names.Length, 1, 4);
            var q = names[0];
            var count = answers.GetqdCount(q);
            for (int i = 1; i < count; i++) Assert.Equal(0, answers.AnsRight(q));
            Assert.Equal(1, answers.AnsRight(q));
            Assert.Equal(2, answers.AnsRight("not a question"));

            // The same counting is checked through AnsDataHandle over the real question table.
            var data = new AnsData((IGetTableITemFromKey)GameMgr.Instance.tableSys.GetTable("QuestionT"));
            var handle = new AnsDataHandle(data);
            handle.SetQuestion(0);
            Assert.NotEmpty(data.QAnsCount);
            // Each counted question also has an icon list.
            Assert.Equal(data.QAnsCount.Count, data.AllQAnsIcon.Count);
            Assert.Equal(30 * data.QAnsCount.Count, data.AllAnsTimer); // the round's time: each question's 30 s
            var first = data.QAnsCount.Keys.First();
            for (int i = data.QAnsCount[first]; i > 1; i--) Assert.Equal(0, handle.AnsRight(first));
            Assert.Equal(1, handle.AnsRight(first));

            var prop = new PropdoubleEmp();
            prop.InitBase(new PropData { SerialNum = 5, Name = "经验加倍", ConfigValue = 2 });
            prop.InitPropNum(1);
            // Init doubles EmpPercent, and Update returns it to 1 once the config value, 2, has
            // passed in seconds.
            prop.Init();
            Assert.Equal(2f, AnsConfig.ansConfig.EmpPercent);
            // The prop is ticked after every engine frame, so its timer follows engine time.
            for (int i = 0; i < 55; i++) { Engine.Frame(); prop.Update(); }
            Assert.Equal(2f, AnsConfig.ansConfig.EmpPercent); // lasts its config value, 2 s
            for (int i = 0; i < 10; i++) { Engine.Frame(); prop.Update(); }
            Assert.Equal(1f, AnsConfig.ansConfig.EmpPercent);
        }
    }
}
