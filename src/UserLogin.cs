/*
 * Drives the account panel through BmobMgr. Awake stores the instance, caches the panels and
 * labels, and wires the account button to open the login form and close the user panel. Start
 * hides both forms and, when auto login is on, registers the stored account. Success or failure of
 * registration both lead to a login with registName and registPwd, and a successful login fills
 * the labels from BmobMgr userData.
 */
using UnityEngine;
using cn.bmob.io;
using cn.bmob.response;
using cn.bmob.api;
using cn.bmob.json;

public class UserLogin : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so Instance is null until then and refers to the last object that ran Awake.
    /// </summary>
    static UserLogin instance;
    public static UserLogin Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject User;
    public GameObject PanelLogin;
    public GameObject PanelSignUp;

    UILabel name;
    UILabel exp;
    UILabel grade;
    UILabel coin;

    GameObject InputAccBtn;

    //注册用的账号密码，注册之后用它登录
    string registName = GameData.autoAccount;
    string registPwd = GameData.autoPassword;

    void Awake()
    {
        instance = this;
        User = GameUtility.FindDeepChild(gameObject, "anchor_topLeft/User").gameObject;
        PanelLogin = GameUtility.FindDeepChild(gameObject, "PanelLogin").gameObject;
        PanelSignUp = GameUtility.FindDeepChild(gameObject, "PanelSignUp").gameObject;
        InputAccBtn = GameUtility.FindDeepChild(gameObject, "User/InputAccBtn").gameObject;
        name = GameUtility.FindDeepChild<UILabel>(gameObject, "anchor_topLeft/User/name");
        exp = GameUtility.FindDeepChild<UILabel>(gameObject, "anchor_topLeft/User/expPanel/exp");
        grade = GameUtility.FindDeepChild<UILabel>(gameObject, "anchor_topLeft/User/gradePanel/grade");
        coin = GameUtility.FindDeepChild<UILabel>(gameObject, "anchor_topLeft/User/coinPanel/coin");

        UIEventListener.Get(InputAccBtn).onClick = (g) => {
            FormScale.Instance.OpenForm(PanelLogin.transform);
            FormScale.Instance.CloseForm(User.transform);
        }; 
    }

	// Use this for initialization
	void Start () {
        PanelLogin.SetActive(false);
        PanelSignUp.SetActive(false);

        autoLogin();

	}

    void autoLogin()
    {
        // When the flag is off, nothing is sent and the labels keep their current text.
        if (GameData.isAutoLogion)
        {
                BmobMgr.Instance.UserRegist(GameData.autoAccount, GameData.autoPassword, RegistFailHandel, RegistSucessHandle);
        }
        
    }

    public void Regist(string userName,string pwd)
    {
        // Stored before the call because the callbacks read these fields rather than the
        // arguments.
        registName = userName;
        registPwd = pwd;
        BmobMgr.Instance.UserRegist(userName, pwd, RegistFailHandel, RegistSucessHandle);        
    }

    /// <summary>
    /// A failed registration still attempts login with the same stored credentials.
    /// </summary>
    void RegistFailHandel()
    {
        Debug.Log(" RegisFail");
        BmobMgr.Instance.UserLogin(registName, registPwd , LoginFailHandle, LoginSuccessHandle);
    }

    public void Login(string userName, string pwd, System.Action loginFail=null, System.Action loginSuccess=null)
    {
        // Custom handlers are used only when both are given; if either is null, both defaults are
        // used.
        if (loginFail==null||loginSuccess==null)
        {
            BmobMgr.Instance.UserLogin(userName, pwd, LoginFailHandle, LoginSuccessHandle);
        }
        else
        {
            BmobMgr.Instance.UserLogin(userName, pwd, loginFail, loginSuccess);
        }
    }
    
    void RegistSucessHandle()
    {
        Debug.Log(" RegistSucess");
        BmobMgr.Instance.UserLogin(registName, registPwd , LoginFailHandle, LoginSuccessHandle);
    }

    void LoginFailHandle()
    {
        PromptMgr.Instance.ShowPrompt("登录失败", 2.0f);
    }

    void LoginSuccessHandle()
    {
        InitUser();
    }
    /// <summary>
    /// Public so other code can refresh the labels. The name is always written, while exp, grade
    /// and coin are written only when non-null, so a null field leaves its label's earlier text.
    /// </summary>
    public void InitUser()
    {
        name.text = BmobMgr.Instance.userData.name;
        if (BmobMgr.Instance.userData.exp != null)
        {
            exp.text = BmobMgr.Instance.userData.exp.ToString();
        }
        if (BmobMgr.Instance.userData.grade != null)
        {
            grade.text = BmobMgr.Instance.userData.grade.ToString();
        }
        if (BmobMgr.Instance.userData.coin != null)
        {
            coin.text = BmobMgr.Instance.userData.coin.ToString();
        }
    }
}
