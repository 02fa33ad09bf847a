// The host's scenes and prefabs: only the objects the scripts look up or are wired to, with their
// fields set as the editor would have set them. No game behaviour lives here.
using UnityEngine;
using cn.bmob.api;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("0-Start", () => { Kept(); Start(); });
            Engine.RegisterScene("Loading", () => Go("AsynLoad").Add<AsynLoad>());
            Engine.RegisterScene("1-url", () => Links(Go("URL")));
            RegisterMain();
            RegisterGame();
            RegisterAR();
            Engine.RegisterPrefab("bgMusicObj", go => go.Add<AudioSource>(a => a.loop = true));
        }

        // The links panel of "1-url" and "1-AR": back, download and shop, each with a tappable child.
        static ARUIManager Links(GameObject root)
        {
            var back = root.Button("back");
            var download = root.Button("download"); download.Button("icon");
            var shop = root.Button("shop"); shop.Button("icon");
            return root.Add<ARUIManager>(a => { a.back = back; a.download = download; a.urlobj = shop; });
        }

        // The objects of "0-Start" that live on through every scene (NotDestroyOnLoad); each wakes once it is complete.
        public static void Kept()
        {
            var global = Go("GlobalUI", active: false);
            global.Add<NotDestroyOnLoad>();
            global.Child("MaskCollider").Add<BoxCollider>();
            global.Add<GlobalUIManager>(g => g.bgClip = Clip("bgmusic", 120));

            var bmob = Go("BmobMgr", active: false);
            bmob.Add<BmobUnity>(); bmob.Add<BmobMgr>(); bmob.Add<NotDestroyOnLoad>();

            var prompt = Go("PromptMgr", active: false);
            prompt.Add<NotDestroyOnLoad>();
            prompt.Label("labelHint");
            prompt.Add<PromptMgr>();

            var loading = Go("LoadingObj", active: false);
            loading.Add<NotDestroyOnLoad>();
            var panel = loading.Child("LoadingPanel", false);
            var bar = panel.Child("LoadSlider").Add<UISlider>();
            loading.Add<LoadingObj>(l => { l.obj = panel; l.loadSlider = bar; });

            var talking = Go("TalkingDataMgr", active: false);
            var tdm = talking.Add<TalkingDataMgr>(t => t.chanel = ChanelEnum.xiaoMi);
            talking.Button("BtnClick").Wire(tdm, "BtnClick");
            talking.Button("BtnLeaveClick").Wire(tdm, "BtnLeaveClick");
            // NGUI's widgets live under their own camera, far from the 3D world that the main camera's rays meet.
            foreach (var ui2d in new[] { global, prompt, loading, talking }) ui2d.transform.position = new Vector3(0, -1000, 0);
            foreach (var kept in new[] { global, bmob, prompt, loading, talking }) kept.SetActive(true);
        }

        static void Start()
        {
            var ui = Go("StartUI");
            var btn = ui.Child("MainGameBtn");
            var slider = btn.Child("LoadSlider").Add<UISlider>(s => s.value = 0);
            btn.Child("eff_qidongyemian").Add<Animator>(a => a.runtimeAnimatorController = Anim("qidongyemian", 2f));
            btn.Add<StartLoading>(s => s.loadSlider = slider);
            var startUI = ui.Add<StartUIManager>(s => s.MainGameBtn = btn);
            ui.Button("ARBtn").Wire(startUI, "ARGameScene");

            Go("StartSceneLoop").Add<StartSceneLoop>(l => l.UIM = startUI);
            ui.transform.position = new Vector3(0, -1000, 0);
        }
    }
}
