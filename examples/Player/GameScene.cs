// "3-Game": a round. The UI sits under "UI Root" far below the 3D world, so the camera's centre ray
// meets only the flying boxes.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterGame()
        {
            // Registers the "3-Game" builder together with the prefabs the round loads. Unlike
            // "box_1", the plain "box" prefab gets no behaviour on its root.
            Engine.RegisterScene("3-Game", Game);
            Engine.RegisterPrefab("box", go =>
            {
                go.Child("anim").Add<Animator>();
                // The collider child is called "yuanbox" here, while it is "box" in "box_1".
                var box = go.Child("yuanbox");
                box.Add<MeshRenderer>();
                box.Add<BoxCollider>(b => b.size = new Vector3(2, 2, 2));
            });
            Engine.RegisterPrefab("eff_PaoTaAudio", go => go.Add<AudioSource>());
            // The AR canvas of each level: groups of image slots, and the image placed in a slot.
            for (int level = 1; level <= 4; level++)
                Engine.RegisterPrefab("prefab/Checkpoint" + level, go => { for (int i = 0; i < 2; i++) { var g = go.Child("group" + i); g.Child("slot0"); g.Child("slot1"); } });
            // An Image slot pairs a RectTransform and a UI Image with a BoxCollider.
            Engine.RegisterPrefab("Image", go => { go.Add<RectTransform>(); go.Add<UnityEngine.UI.Image>(); go.Add<BoxCollider>(); });
            // Eight particle-only effects, each registered as "AnsEffect/" + name.
            foreach (var eff in new[] { "eff_auto", "eff_hong", "eff_lan", "eff_cheng", "eff_huang", "eff_baodian_lan", "eff_baodian_hong", "eff_baodian_huang" })
                Engine.RegisterPrefab("AnsEffect/" + eff, go => go.Add<ParticleSystem>());
        }

        // Question-progress icons: a grid of ASAnsCUIBehavoir with their connecting lines.
        static GameObject ProgressIcons(GameObject parent, string name)
        {
            var grid = parent.Child(name);
            // The grid's cells are 60 units wide and hold six icons named q1 to q6. Each icon has
            // its own UISprite, and its ASAnsCUIBehavoir gets a "line" child sprite.
            grid.Add<UIGrid>(g => g.cellWidth = 60);
            for (int i = 0; i < 6; i++)
            {
                var icon = grid.Child("q" + (i + 1));
                icon.Add<UISprite>();
                icon.Add<ASAnsCUIBehavoir>(a => a.line = icon.Sprite("line", "tizu_xian"));
            }
            return grid;
        }

        // Launch points ("fashe") on one side and end points ("zhongdian") on the other, for the sides "11" and "12".
        static void FlightPoints(GameObject parent)
        {
            // Side "11" uses x = −8 and side "12" uses x = +8.
            foreach (var (side, x) in new[] { ("11", -8f), ("12", 8f) })
            {
                var s = parent.Child(side);
                var launch = s.Child("fashe"); var end = s.Child("zhongdian");
                for (int i = 0; i < 3; i++)
                {
                    // For side "11", launch point p0 is at (−8, −1, 0) and its end point p0 at (8,
                    // 1, 0), while p2 goes from (−8, 1, 0) to (8, −1, 0). The outer paths cross
                    // the middle one, which runs level from (−8, 0, 0) to (8, 0, 0).
                    launch.Child("p" + i).transform.localPosition = new Vector3(x, i - 1, 0);
                    end.Child("p" + i).transform.localPosition = new Vector3(-x, 1 - i, 0);
                }
            }
        }

        // A prop button: its count label first, then its get and use effects.
        static T PropButton<T>(GameObject parent, string name, System.Action<T, GameObject> set = null) where T : Component
        {
            // The count label and both effects are made before T is added. The optional setter
            // runs inside Add and receives both the component and the button object, so any
            // children it adds come after "eff_use".
            var b = parent.Button(name);
            b.Label("num");
            b.Child("eff_get").Add<PropUIEffPlay>();
            b.Child("eff_use").Add<PropUIEffPlay>();
            return b.Add<T>(p => set?.Invoke(p, b));
        }

        static void Game()
        {
            var cam = MainCamera();
            // CanvasPoint is a child of the camera, so it stays 12 units ahead of it whenever Aim
            // turns the camera.
            cam.Child("CanvasPoint").transform.localPosition = new Vector3(0, 0, 12);
            // The flight points sit under CubeRoot at the origin, which is not moved with the UI.
            FlightPoints(Go("CubeRoot").Child("CubePoint"));

            var root = Go("UI Root");
            // Only "UI Root" is moved. Every UI object built below it keeps its local layout
            // around (0, −1000, 0).
            root.transform.position = new Vector3(0, -1000, 0);
            var ui = root.Child("GameUI");

            var info = UserInfo(ui);

            var ans = ui.Child("AnsUI");
            ans.Child("QuestionAudio").Add<AudioSource>();
            // The start, grade, failed and win panels all start inactive, so Host commands cannot
            // find their contents until something activates them.
            var start = ans.Child("StartUI", false);
            start.Child("TimmingAudio").Add<AudioSource>();
            start.Add<AnsStartUIBehavior>(a =>
            {
                a.title = ProgressIcons(start, "title");
                a.index = start.Sprite("index", "tizu_jiantou");
                a.content = start.Label("content");
                a.anscount = start.Label("anscount");
                a.startbtn = start.Button("startbtn");
                a.timetxt = start.Label("timetxt");
                // Neither countdown clip is given a length, so each gets the default of one
                // second.
                a.normalclip = Clip("daojishi"); a.endclip = Clip("daojishi_end");
            });
            var grade = ans.Child("AddGradeUI", false);
            grade.Add<AddGradeUIBeahavior>(a =>
            {
                a.gradeTxt = grade.Label("grade"); a.coinsTxt = grade.Label("coins"); a.BtnEnter = grade.Button("BtnEnter");
                a.PropOne = grade.Child("PropOne"); a.PropOne.Sprite("Prop"); a.PropOne.Label("Label");
                a.PropTwo = grade.Child("PropTwo"); a.PropTwo.Sprite("Prop"); a.PropTwo.Label("Label");
            });
            var failed = ans.Child("FailedUI", false);
            failed.Add<FailedUIBehavior>(f =>
            {
                f.back = failed.Button("back"); f.continueobj = failed.Button("continue"); f.resetobj = failed.Button("reset");
                // As in the AR round, the prompt is hidden only after its BaseUIManager is added.
                f.Propmt = failed.Label("Propmt", "金币不足"); f.Propmt.Add<BaseUIManager>(); f.Propmt.SetActive(false);
            });
            var win = ans.Child("WinUI", false);
            win.Child("eff_tizuwancheng"); win.Child("eff_jingyan", false);
            win.Child("anim").Add<Animator>(a => a.runtimeAnimatorController = Anim("jiesuan", 3));
            win.Add<AnsWniUIBehavoir>(w =>
            {
                // Unlike the AR win panel, this one also has a back button, and its parts sit
                // directly on "WinUI" rather than in a container.
                w.backbtn = win.Button("back"); w.nextbtn = win.Button("next");
                w.timertxt = win.Label("time"); w.EMPReward = win.Label("exp");
                w.qindex = ProgressIcons(win, "qindex");
                w.StarReward = new GameObject[3];
                for (int i = 0; i < 3; i++)
                {
                    w.StarReward[i] = win.Child("star" + (i + 1));
                    w.StarReward[i].Add<UIToggle>();
                    w.StarReward[i].Child("shine").Add<TweenScale>(t => { t.from = Vector3.zero; t.to = Vector3.one; t.duration = 0.5f; t.enabled = false; });
                }
            });
            // AnsUICrlBehavior is handed all four hidden panels directly. It is not limited to
            // what Find can see, and its replay button is created on the active "AnsUI".
            var crl = ans.Add<AnsUICrlBehavior>(c =>
            {
                c.StartUIObj = start; c.AddGradeUIObj = grade; c.FailedUIObj = failed; c.WinedUIObj = win;
                c.RePlaybtn = ans.Button("RePlaybtn");
            });

            // QuestionTxts holds one entry, the "progress" label.
            var question = ui.Child("QuestionInfo").Add<AnsUIQBehaviorA>(q => q.QuestionTxts = new[] { q.gameObject.Label("progress") });
            var timer = ui.Child("Timer");
            // The timer text's tween enlarges it from 1 to 1.3 on x and y in 0.5 s and starts
            // disabled. The countdown effect starts hidden.
            timer.Label("TimerTxt").Add<TweenScale>(t => { t.from = Vector3.one; t.to = new Vector3(1.3f, 1.3f, 1); t.duration = 0.5f; t.enabled = false; });
            timer.Child("eff_daojishi", false);
            var timerUI = timer.Add<AnsUITimerBehavior>();

            var props = ui.Child("Props");
            var addTime = PropButton<PropUIAddTime>(props, "AddTime");
            // FiveCoins and DoubleCoins get their slider as a GameObject in sliderObj, while
            // AutoAns gets the UISlider component and a hidden "eff" child.
            var five = PropButton<PropUIFiveCoins>(props, "FiveCoins", (p, b) => { p.sliderObj = b.Child("slider"); p.sliderObj.Add<UISlider>(); p.PbgM = Clip("bg_jinbi", 60); });
            var auto = PropButton<PropUIAutoAns>(props, "AutoAns", (p, b) => { p.slider = b.Child("slider").Add<UISlider>(); b.Child("eff", false).Add<PropUIEffPlay>(); });
            var twice = PropButton<PropUIdoubleCoins>(props, "DoubleCoins", (p, b) => { p.sliderObj = b.Child("slider"); p.sliderObj.Add<UISlider>(); p.PbgM = Clip("bg_jinbi", 60); });
            // The array's type means all four prop behaviours must be PropUIBehavior types. Their
            // order is AddTime, FiveCoins, AutoAns, DoubleCoins.
            var propsUI = props.Add<PropsUIManager>(p => p.PUIBehavior = new PropUIBehavior[] { addTime, five, auto, twice });

            var factory = ui.Child("Factory").Add<AnsFactoryBehavior>(f => f.Anims = new[] { Anim("fei_1", 2), Anim("fei_2", 2) });

            var effects = ui.Child("Effects");
            effects.Sprite("normal", "paota").Add<NormalEffectUIBehavoir>();
            // The red and yellow effects loop, and each has its behaviour on the same object as
            // its ParticleSystem.
            effects.Child("red").Add<ParticleSystem>(p => p.loop = true).gameObject.Add<RedEffectUIBehavoir>();
            effects.Child("yellow").Add<ParticleSystem>(p => p.loop = true).gameObject.Add<YellowEffectUIBehavoir>();
            var effectUI = effects.Add<EffectUIManager>(e => e.clip = Clip("paota"));

            var touch = ui.Child("Touch");
            touch.Add<BoxCollider>();
            var touchUI = touch.Add<AnsTouchBehavior>();

            var game = ui.Add<GameSUIManager>(g =>
            {
                g.back = ui.Button("back");
                g.level = ui.Label("level");
                // The eight managers must all be UIBase types, and they are listed in the order
                // they were built.
                g.UIManagers = new UIBase[] { info, crl, question, timerUI, propsUI, factory, effectUI, touchUI };
            });
            // The loop object is created last, after GameSUIManager and everything it refers to
            // exist.
            Go("GameSceneLoop").Add<GameSceneLoop>(l => l.UIM = game);
        }
    }
}
