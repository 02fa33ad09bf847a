/*
 * Drives the login panel. Awake finds its buttons and inputs by path and wires their clicks, and
 * OnEnable refills the fields from the saved account and the in-memory password. The sign-in
 * button validates the input, then hands the credentials to UserLogin.Instance.Login. On success,
 * the user is initialised and the panel switches back to the User form; the sign-up button
 * switches to the sign-up panel instead.
 */
using UnityEngine;

public class PanelLogin : MonoBehaviour {

    private GameObject ReturnBtn;
    private GameObject SignUpBtn;
    private GameObject SignInBtn;

    private UIInput inputAccount;
    private UIInput inputPassword;


    void Awake()
    {
        ReturnBtn = GameUtility.FindDeepChild(this.gameObject, "ReturnBtn").gameObject;
        SignUpBtn = GameUtility.FindDeepChild(this.gameObject, "SignUpBtn").gameObject;
        SignInBtn = GameUtility.FindDeepChild(this.gameObject, "SignInBtn").gameObject;
        inputAccount = GameUtility.FindDeepChild<UIInput>(this.gameObject, "bg/labelAccount/account");
        inputPassword = GameUtility.FindDeepChild<UIInput>(this.gameObject, "bg/labelPwd/password");

        UIEventListener.Get(ReturnBtn).onClick = backClick;
        UIEventListener.Get(SignUpBtn).onClick = (go) => { FormScale.Instance.OpenForm(UserLogin.Instance.PanelSignUp.transform); FormScale.Instance.CloseForm(this.gameObject.transform);
        };
        UIEventListener.Get(SignInBtn).onClick = loginClick;
    }

    private void OnEnable()
    {
        // Runs each time the panel is shown, so after a restart the password field is empty,
        // because localPwd is not persisted.
        inputAccount.value = GameData.localAccount;
        inputPassword.value = GameData.localPwd;
    }
    // Use this for initialization
    void Start()
    {
		if(!string.IsNullOrEmpty (GameData.localAccount) && !string.IsNullOrEmpty (GameData.localPwd)){
			inputAccount.value = GameData.localAccount;
			inputPassword.value = GameData.localPwd;
		}
    }

    void backClick(GameObject go)
    {
        FormScale.Instance.OpenForm(UserLogin.Instance.User.transform);
        FormScale.Instance.CloseForm(this.gameObject.transform);
    }

    void autoLogin()
    {

        // Fills and submits only when both account and password are present, which within a run
        // means a prior login stored them.
        if (GameData.isAutoLogion)
        {
            if (!string.IsNullOrEmpty(GameData.localAccount) && !string.IsNullOrEmpty(GameData.localPwd))
            {
                inputAccount.value = GameData.localAccount;
                inputPassword.value = GameData.localPwd;
                loginClick(this.gameObject);
            }
        }
    }

    void loginClick(GameObject go)
    {
        if (string.IsNullOrEmpty(inputAccount.value))
        {
            PromptMgr.Instance.ShowPrompt("登录的用户名不能为空！", 2f);
            return;
        }
        if (string.IsNullOrEmpty(inputPassword.value))
        {
            PromptMgr.Instance.ShowPrompt("登录的密码不能为空！", 2f);
            return;
        }
        // Length is limited to 4 to 16 characters inclusive: 3 fails and 16 passes, the same rule
        // the sign-up panel checks.
        if (inputPassword.value.Length < 4 || inputPassword.value.Length > 16)
        {
            PromptMgr.Instance.ShowPrompt("登录的密码长度不合法，应该在4-16个字符之内！", 2f);
            return;
        }
        Login();
    }


    private void Login()
    {
        UserLogin.Instance.Login(inputAccount.value, inputPassword.value, LoginFailHandle, LoginSuccessHandle);
    }
    void LoginFailHandle()
    {

    }

    void LoginSuccessHandle()
    {
        UserLogin.Instance.InitUser();

        // Reuses the back handler to open the User form and close this panel; it takes no notice
        // of its argument.
        backClick(null);
    }
} 
