// "1-AR": the AR round through ARMgr and its sub-managers, each behaviour under the manager that its
// regsmgr finds. The cubes fly in front of the main camera; the panels sit far below the 3D world.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the "1-AR" builder and the prefabs that the AR round loads by name: the flying
        /// box "box_1", fourteen particle-only answer effects under "AnsEffect/", and a coin label.
        /// </summary>
        static void RegisterAR()
        {
            Engine.RegisterScene("1-AR", AR);
            // Only the child "box" carries the renderer and the 2×2×2 collider, so a ray that hits
            // the box meets that child, while CubeBhv sits on the prefab's root; "anim" gets an
            // Animator with no controller.
            Engine.RegisterPrefab("box_1", go =>
            {
                go.Child("anim").Add<Animator>();
                var box = go.Child("box");
                box.Add<MeshRenderer>();
                box.Add<BoxCollider>(b => b.size = new Vector3(2, 2, 2));
                go.Add<CubeBhv>();
            });
            // Each name becomes the prefab path "AnsEffect/" + name, so "eff_shan" is registered
            // as "AnsEffect/eff_shan". The prefab holds nothing but a ParticleSystem.
            foreach (var eff in new[] { "eff_shan", "eff_+2miao", "eff_-1miao", "eff_kuaisu", "eff_shensu", "eff_guangsu", "eff_+5miao",
                "eff_feixing_add", "eff_feixing_cf", "eff_feixing_auto", "eff_feixing_ct", "eff_flylv", "eff_flyhuang", "eff_flylan" })
                Engine.RegisterPrefab("AnsEffect/" + eff, go => go.Add<ParticleSystem>());
            Engine.RegisterPrefab("AnsEffect/eff_addcoinsLabel", go => go.Label("label"));
        }

        static void AR()
        {
            // The main camera comes first and stays at the origin. Host.Aim turns it through
            // Camera.main, so it is the only camera tagged "MainCamera".
            MainCamera();
            var root = Go("ARRoot");
            // This second camera is not tagged, so Camera.main still finds the one made above.
            root.Child("UI Root").Child("Camera").Add<Camera>();
            var ar = root.Child("ARMgr");
            // Each 2D branch is moved to this point at the end. Since Go parents with
            // worldPositionStays false, everything under a moved branch keeps its layout around
            // it.
            var far = new Vector3(0, -1000, 0);

            // ARUser returns the UserMgr object so that it can be moved far away with the other
            // panels.
            var user = ARUser(ar);

            var ans = ar.Child("AnsMgr");
            var start = ans.Child("Start");
            start.Child("QuestionAudio").Add<AudioSource>();
            // The intro container starts inactive. Host.Find sees only objects active in the
            // hierarchy, so nothing under it can be clicked until AnStBhv shows it.
            var intro = start.Child("mContainer", false);
            intro.Child("TimmingAudio").Add<AudioSource>();
            // Most parts go into the hidden intro, but the title icons, the index arrow and
            // RePlaybtn sit on "Start" itself, so they stay reachable while the intro is hidden.
            start.Add<AnStBhv>(a =>
            {
                a.mContainer = intro;
                a.title = ProgressIcons(start, "title");
                a.index = start.Sprite("index", "tizu_jiantou");
                a.content = intro.Label("content");
                a.anscount = intro.Label("anscount");
                a.startbtn = intro.Button("startbtn");
                a.timetxt = intro.Label("timetxt");
                a.RePlaybtn = start.Button("RePlaybtn");
                // Neither clip is given a length, so each gets Clip's default of one second.
                a.normalclip = Clip("daojishi"); a.endclip = Clip("daojishi_end");
            });
            var barbette = ans.Child("Barbette");
            barbette.Add<BarbetteBhv>(b => { b.qcontent = barbette.Label("content"); b.qleftcount = barbette.Label("left"); b.qallcount = barbette.Label("all"); });
            var timer = ans.Child("Timer");
            // UpTimerBhv takes the UILabel component itself, unlike the other behaviours here,
            // which take the label's GameObject.
            timer.Add<UpTimerBhv>(t => t.lable = timer.Label("time").GetComponent<UILabel>());
            var failed = ans.Child("Failed");
            var failPanel = failed.Child("mContainer", false);
            failed.Add<FailedBhv>(f =>
            {
                f.mContainer = failPanel;
                f.continueobj = failPanel.Button("continue"); f.resetobj = failPanel.Button("reset");
                // The prompt label is created active and then hidden after BaseUIManager is added,
                // so it starts hidden with its text already set.
                f.Propmt = failPanel.Label("Propmt", "金币不足"); f.Propmt.Add<BaseUIManager>(); f.Propmt.SetActive(false);
            });
            var win = ans.Child("Win");
            var winPanel = win.Child("mContainer", false);
            // The first win effect starts active and "eff_jingyan" starts hidden, though both sit
            // inside the inactive win container.
            winPanel.Child("eff_tizuwancheng"); winPanel.Child("eff_jingyan", false);
            // The settlement controller has a single clip lasting three seconds.
            winPanel.Child("anim").Add<Animator>(a => a.runtimeAnimatorController = Anim("jiesuan", 3));
            win.Add<WinBhv>(w =>
            {
                w.mContainer = winPanel;
                w.nextbtn = winPanel.Button("next");
                w.timertxt = winPanel.Label("time"); w.EMPReward = winPanel.Label("exp");
                w.qindex = ProgressIcons(winPanel, "qindex");
                // Three star slots, star1 to star3, each a UIToggle. Each "shine" tween grows from
                // zero to full size in 0.5 s and is left disabled, so it does not run until
                // something enables it.
                w.StarReward = new GameObject[3];
                for (int i = 0; i < 3; i++)
                {
                    w.StarReward[i] = winPanel.Child("star" + (i + 1));
                    w.StarReward[i].Add<UIToggle>();
                    w.StarReward[i].Child("shine").Add<TweenScale>(t => { t.from = Vector3.zero; t.to = Vector3.one; t.duration = 0.5f; t.enabled = false; });
                }
            });
            var add = ans.Child("Add");
            var addPanel = add.Child("mContainer", false);
            add.Add<AddBhv>(a =>
            {
                a.mContainer = addPanel;
                a.gradeTxt = addPanel.Label("grade"); a.coinsTxt = addPanel.Label("coins"); a.BtnEnter = addPanel.Button("BtnEnter");
                a.PropOne = addPanel.Child("PropOne"); a.PropOne.Sprite("Prop"); a.PropOne.Label("Label");
                a.PropTwo = addPanel.Child("PropTwo"); a.PropTwo.Sprite("Prop"); a.PropTwo.Label("Label");
            });
            // The enabled flag is set to false inside the setter, straight after AddComponent, so
            // AnsMgr starts disabled.
            ans.Add<AnsMgr>(m => m.enabled = false);

            var props = ar.Child("Props");
            PropButton<AddTimePropBhv>(props, "AddTime");
            // PropButton returns the behaviour, so its button object is reached through
            // .gameObject to add the slider. The background clip is 60 seconds long.
            var five = PropButton<FiveCoinsPropBhv>(props, "FiveCoins");
            five.slider = five.gameObject.Child("slider").Add<UISlider>(); five.PbgM = Clip("bg_jinbi", 60);
            var auto = PropButton<AutoAnsPropBhv>(props, "AutoAns");
            // The AutoAns effect child starts inactive.
            auto.gameObject.Child("eff", false).Add<PropUIEffPlay>();
            var twice = PropButton<DoubleCoinsPropBhv>(props, "DoubleCoins");
            twice.slider = twice.gameObject.Child("slider").Add<UISlider>(); twice.PbgM = Clip("bg_jinbi", 60);
            // PropMgr is added only after all four prop buttons exist under "Props".
            props.Add<PropMgr>();

            var cubes = ar.Child("CubeMgr");
            // At z = 12 the cube area lies straight ahead of a camera at the origin. The launch
            // points on side "11" sit at local x = −8 and their end points at x = +8.
            cubes.transform.position = new Vector3(0, 0, 12);
            FlightPoints(cubes);
            // Both flight controllers last two seconds. The values 6 and 8 are passed as the
            // minimum and maximum durations.
            cubes.Add<CubeMgr>(c => { c.Anims = new[] { Anim("fei_1", 2), Anim("fei_2", 2) }; c.minDuration = 6; c.maxDuration = 8; });

            var eff = ar.Child("EFFMgr");
            // This one "addtime" transform is shared by UIEffBhv and PropEFFBhv.
            var addTimeTran = eff.Child("addtime").transform;
            eff.Child("UIEff").Add<UIEffBhv>(u => u.addtimeTran = addTimeTran);
            eff.Child("CubeEff").Add<CubeEffBhv>();
            eff.Child("PropEff").Add<PropEFFBhv>(p => p.addtimeTran = addTimeTran);
            var barb = eff.Child("Barbette");
            // Add<Animator> returns the Animator, so .gameObject is needed to put ClickEffBhv on
            // the same object. The click controller lasts half a second.
            barb.Child("Click").Add<Animator>(a => a.runtimeAnimatorController = Anim("dianji", 0.5f)).gameObject.Add<ClickEffBhv>();
            barb.Child("LSd").Add<ParticleSystem>().gameObject.Add<LSdEffBhv>();
            barb.Child("LState").Add<LStateBhv>();
            // BarbetteEffMgr, then EFFMgr, then later ARMgr are each added after everything under
            // them is built.
            barb.Add<BarbetteEffMgr>();
            eff.Add<EFFMgr>();

            var touch = ar.Child("Touch");
            // The collider gets no size, so it keeps the BoxCollider default.
            touch.Add<BoxCollider>();
            touch.Add<TouchMgr>();
            ar.Add<ARMgr>();

            var links = Links(Go("ARUI"));
            // Six branches are moved: UserMgr, AnsMgr, Props, EFFMgr, Touch and the ARUI links.
            // CubeMgr and the ARMgr root itself are not moved.
            foreach (var ui2d in new[] { user, ans, props, eff, touch, links.gameObject }) ui2d.transform.position = far;
        }
    }
}
