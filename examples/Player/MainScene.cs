// "2-Main": the menu (MainSceneLoop with its UI managers), the account panels, the leaderboard and the
// first-run guide; "2-Main-AR": the AR-mode menu (MainMgr); with the prefabs they load.
using UnityEngine;
using static Player.Build;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterMain()
        {
            // Registers both menu scenes and the prefabs they load: level items, page points and
            // leaderboard rows.
            Engine.RegisterScene("2-Main", MainMenu);
            Engine.RegisterScene("2-Main-AR", MainAR);
            // A level item has a click sound, a UIToggle and a collider. LevelNGUI gets a
            // selection mark, name, background, difficulty, required grade, and the unlocked and
            // locked sprites.
            Engine.RegisterPrefab("levelNGUI", go =>
            {
                go.Add<BoxCollider>();
                go.Add<AudioSource>(a => a.clip = Clip("click"));
                go.Add<UIToggle>();
                go.Add<LevelNGUI>(l =>
                {
                    l._selectObj = go.Sprite("select", "xuanzhong");
                    l._nameShow = go.Label("name");
                    l._bgShow = go.Sprite("bg");
                    l.difficulty = go.Label("difficulty");
                    l._activeGrade = go.Label("activeGrade");
                    l._activeShow = go.Sprite("unlocked", "jiesuo");
                    l._activeHide = go.Sprite("locked", "suo");
                });
            });
            // A page point is tappable, shows the "dian" sprite and carries a toggle.
            Engine.RegisterPrefab("Point", go => { go.Add<BoxCollider>(); go.Add<UISprite>(s => s.spriteName = "dian"); go.Add<UIToggle>(); });
            Engine.RegisterPrefab("rankItem", go =>
            {
                go.Sprite("RankSp"); go.Label("lblRank"); go.Sprite("HeadImg"); go.Child("HeadTexture").Add<UITexture>();
                go.Label("PlayerName"); go.Label("Score"); go.Label("ScoreName"); go.Sprite("BG", "ziji");
                // UIRankItem is added last, after all the row's parts exist.
                go.Add<UIRankItem>();
            });
        }

        // The level list with its page points, as LevelNGUIManager and LevelMgr look it up.
        public static FindSisterSelectPoint SelectPoint(GameObject parent)
        {
            var sp = parent.Child("selectPoint");
            // The previous and next buttons get their sprites after Button has given them a
            // collider and UIButton. FindSisterSelectPoint is added last, with the scroll bar and
            // both buttons.
            var bar = sp.Child("scrollBar").Add<UIScrollBar>();
            var prev = sp.Button("previous"); prev.Add<UISprite>(s => s.spriteName = "zuo");
            var next = sp.Button("next"); next.Add<UISprite>(s => s.spriteName = "you");
            return sp.Add<FindSisterSelectPoint>(f => { f.m_UIScrollBar = bar; f.previous = prev; f.next = next; });
        }

        // The player's name, coins, grade and experience bar, as UserInfoNGUIManager shows them.
        static UserInfoNGUIManager UserInfo(GameObject parent) => parent.Child("UserInfo").Add<UserInfoNGUIManager>(u =>
        {
            u.userName = u.gameObject.Label("userName");
            u.coins = u.gameObject.Label("coins");
            u.grade = u.gameObject.Label("grade");
            // The experience bar is passed as a GameObject whose UISlider is added afterwards.
            u.empirical = u.gameObject.Child("empirical");
            u.empirical.Add<UISlider>();
        });

        // The AR classes' user panel: UserMgr with its grade, experience, name and coins behaviours.
        static GameObject ARUser(GameObject parent)
        {
            var user = parent.Child("UserMgr");
            // Each user behaviour sits on the same object as its label or slider. UserMgr is added
            // after them.
            user.Label("grade").Add<UGradeBhv>();
            user.Child("exp").Add<UISlider>().gameObject.Add<EXPBhv>();
            user.Label("name").Add<UNameBhv>();
            user.Label("coins").Add<UCoinsBhv>();
            user.Add<UserMgr>();
            return user;
        }

        static void MainMenu()
        {
            var ui = Go("MainUI");
            var info = UserInfo(ui);
            var levels = ui.Child("LevelList");
            var scroll = levels.Child("ScrollView");
            scroll.Add<UIPanel>(); scroll.Add<UIScrollView>();
            // Level cells are 300 by 400. The "Size" widget, 600 wide, is built the same way in
            // MainAR.
            scroll.Child("LevelGrid").Add<UIGrid>(g => { g.cellWidth = 300; g.cellHeight = 400; });
            levels.Child("Size").Add<UIWidget>(w => w.width = 600);
            var select = SelectPoint(levels);
            // The unlock message starts hidden, and LevelNGUIManager holds it and its two labels.
            var message = levels.Child("Message", false);
            var levelMgr = levels.Add<LevelNGUIManager>(l =>
            {
                l.FindSisterSelectPoint = select.gameObject;
                l.MessabeObj = message;
                l.Messagetitle = message.Label("Messagetitle");
                l.Messagegrade = message.Label("Messagegrade");
            });
            // The close button can only be wired after levelMgr exists, because Wire needs the
            // target. The method is called by its name, "hidejiesuo".
            message.Button("close").Wire(levelMgr, "hidejiesuo");
            var model = ui.Child("Model"); model.Add<BoxCollider>(); model.Add<UIToggle>();
            ui.Add<MainUIManager>(m =>
            {
                m.back = ui.Button("back");
                m.SingleBtn = ui.Button("SingleBtn");
                m.Model = model;
                m.urlObj = ui.Button("urlObj");
                // MainUIManager drives two managers, the user info and the level list.
                m.UIManagers = new UIBase[] { info, levelMgr };
            });

            var guide = Go("GuideMgr");
            guide.Add<BoxCollider>();
            // The guide's collider is on GuideMgr's own root. It takes the tip's UILabel
            // component.
            guide.Add<GuideMgr>(g => g.tip = guide.Label("tip").GetComponent<UILabel>());

            // The account panels, the leaderboard and the loop are separate roots, built after the
            // menu.
            Account();
            Rank();
            // The loop gets MainUIManager through GetComponent, because the Add call above did not
            // keep it.
            Go("MainSceneLoop").Add<MainSceneLoop>(l => l.UIM = ui.GetComponent<MainUIManager>());
        }

        static void Account()
        {
            var root = Go("UserLogin");
            var user = root.Child("anchor_topLeft").Child("User");
            user.Label("name");
            user.Child("expPanel").Label("exp");
            user.Child("gradePanel").Label("grade");
            user.Child("coinPanel").Label("coin");
            user.Button("InputAccBtn");
            var login = root.Child("PanelLogin");
            login.Button("ReturnBtn"); login.Button("SignUpBtn"); login.Button("SignInBtn");
            var bg = login.Child("bg");
            // Each input sits under a label object. The suffix "labelAccount/account" matches both
            // the login and the sign-up field, so a command needs a longer path or "#n" to choose
            // between them.
            bg.Child("labelAccount").Child("account").Add<UIInput>();
            bg.Child("labelPwd").Child("password").Add<UIInput>();
            // PanelLogin, PanelSignUp and then UserLogin are each added only after their buttons
            // and inputs exist.
            login.Add<PanelLogin>();
            var signUp = root.Child("PanelSignUp");
            signUp.Button("ReturnBtn"); signUp.Button("SignUpBtn");
            signUp.Child("labelAccount").Child("account").Add<UIInput>();
            signUp.Child("labelPwd").Child("password").Add<UIInput>();
            signUp.Child("labelRepeadPwd").Child("repeadPwd").Add<UIInput>();
            signUp.Add<PanelSignUp>();
            root.Add<UserLogin>();
        }

        static void Rank()
        {
            var rank = Go("UIRank");
            var panel = rank.Child("RankPanel");
            panel.Button("BtnClose");
            var tabs = panel.Child("BtnGrup");
            // Two tabs, Btn1 and Btn2. Each has a "Hot" child and a "btnName" label whose text
            // depends on i.
            for (int i = 1; i <= 2; i++) { var b = tabs.Button("Btn" + i); b.Child("Hot"); b.Label("btnName", i == 1 ? "等级榜" : "金币榜"); }
            var content = panel.Child("Content");
            content.Button("BtnRule");
            content.Label("lblMyRank");
            var items = content.Child("ItemScrollView");
            items.Add<UIScrollView>();
            // Ranking rows are stacked vertically, 80 units apart.
            items.Child("UIGrid").Add<UIGrid>(g => { g.arrangement = UIGrid.Arrangement.Vertical; g.cellHeight = 80; });
            panel.Child("NetTipPanel").Label("NetTip");
            var rule = rank.Child("RulePanel");
            rule.Child("TitleBG").Label("TitleName");
            rule.Label("lblMsg");
            rule.Child("RewardContent").Child("RewardScrollView").Add<UIScrollView>().gameObject.Child("Grid");
            // The template is loaded under the same name that RegisterMain gives the row prefab.
            var uiRank = rank.Add<UIRank>(r => r.itemTemplate = Resources.Load<GameObject>("rankItem"));
            // The rank button is its own root. A tap calls ShowRankPanel on UIRank.
            Go("RankBtn").Add<BoxCollider>().gameObject.Add<UIButton>().gameObject.Wire(uiRank, "ShowRankPanel");
        }

        // The AR-mode menu: MainMgr with UserMgr and LevelMgr and their behaviours; MainSceneLoop gives its level items MainFacade.
        static void MainAR()
        {
            var main = Go("MainMgr");
            ARUser(main);
            var level = main.Child("LevelMgr");
            var items = level.Child("levelITems");
            items.Add<UIScrollView>();
            // The level grid starts disabled, with cells 300 wide.
            items.Child("Grid").Add<UIGrid>(g => { g.enabled = false; g.cellWidth = 300; });
            items.Add<LevelInit>();
            var message = level.Child("LevelActive").Child("MessabeObj", false);
            message.Button("btn");
            // LevelActive goes on the message's parent, "LevelActive", so that it stays active
            // while the message itself starts hidden. Here the title and grade are UISprite
            // components, while MainMenu uses labels.
            message.transform.parent.gameObject.Add<LevelActive>(a =>
            {
                a.MessabeObj = message;
                a.Messagetitle = message.Child("Messagetitle").Add<UISprite>();
                a.Messagegrade = message.Child("Messagegrade").Add<UISprite>();
            });
            // The result is not kept here.
            SelectPoint(level);
            level.Child("Size").Add<UIWidget>(w => w.width = 600);
            level.Add<LevelMgr>();
            main.Add<MainMgr>();
            // The BaseUIManager is added to MainMgr inside the setter and handed to the loop as
            // its UIM.
            Go("MainSceneLoop").Add<MainSceneLoop>(l => l.UIM = main.Add<BaseUIManager>());
        }
    }
}
