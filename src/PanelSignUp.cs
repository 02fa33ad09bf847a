/*
 * Drives the registration panel. registClick validates the three inputs, and regist creates a
 * fresh BmobUserData and signs it up through BmobMgr's BmobUnity. On success, it logs in with the
 * same credentials through UserLogin. A failed sign-up shows the server's error text; a successful
 * login initialises the user and moves to the User form.
 */
using UnityEngine;

public class PanelSignUp : MonoBehaviour {

    private GameObject ReturnBtn;
    private GameObject SignUpBtn;

    private UIInput inputAccount;
    private UIInput inputPassword;
    private UIInput inputRepeat;

    void Awake()
    {
        ReturnBtn = GameUtility.FindDeepChild(this.gameObject, "ReturnBtn").gameObject;
        SignUpBtn = GameUtility.FindDeepChild(this.gameObject, "SignUpBtn").gameObject;
        inputAccount = GameUtility.FindDeepChild<UIInput>(this.gameObject, "labelAccount/account");
        inputPassword = GameUtility.FindDeepChild<UIInput>(this.gameObject, "labelPwd/password");
        inputRepeat = GameUtility.FindDeepChild<UIInput>(this.gameObject, "labelRepeadPwd/repeadPwd");
    }


    // Use this for initialization
    void Start () {
        UIEventListener.Get(ReturnBtn).onClick = (go) => { FormScale.Instance.OpenForm(UserLogin.Instance.PanelLogin.transform); FormScale.Instance.CloseForm(this.gameObject.transform);
        };
        UIEventListener.Get(SignUpBtn).onClick = (go) => { this.gameObject.SetActive(false); UserLogin.Instance.User.SetActive(true);
        };

        UIEventListener.Get(SignUpBtn).onClick = registClick;
    }

    void registClick(GameObject go)
    {
        Debug.Log("registClick");
        Debug.Log("inputAccount " + inputAccount.value);
        Debug.Log("inputPassword ******");
        if (string.IsNullOrEmpty(inputAccount.value))
        {
            Debug.Log("注册的用户名不能为空！");
            PromptMgr.Instance.ShowPrompt("注册的用户名不能为空！",2f);
            return;
        }
        // The password must be 4 to 16 characters inclusive, the same rule the login panel checks.
        if (string.IsNullOrEmpty(inputPassword.value) || (inputPassword.value.Length < 4 || inputPassword.value.Length > 16))
        {
            PromptMgr.Instance.ShowPrompt("注册的密码不合法！",2f);
            Debug.Log("注册的密码不合法！");
            return;
        }
        // The comparison is exact, so a trailing space in either field fails the check.
        if (string.IsNullOrEmpty(inputRepeat.value) || inputRepeat.value != inputPassword.value)
        {
            PromptMgr.Instance.ShowPrompt("请确保两次输入的密码一致！",2f);
            Debug.Log("请确保两次输入的密码一致！");
            return;
        }
        regist();
    }

    void registFailHandle()
    {

    }

    void RegistSuccessHandle()
    {

    }

    void regist()
    {
        // A new record rather than BmobMgr.userData, so a failed sign-up leaves the session user
        // unchanged; init sets the starting stats.
        BmobUserData userData = new BmobUserData();

        userData.username = inputAccount.value;
        userData.password = inputPassword.value;
        userData.init();
        BmobMgr.Instance.bmobUnity.Signup<BmobUserData>(userData, ( resp, exception) => {
            if (exception != null)
            {
                // Both parse exception.Message; a message without JSON is shown whole and gives
                // code 0.
                string message = BmobMgr.Instance.getError(exception.Message); 
                int code = BmobMgr.Instance.getErrorCode(exception.Message);
                print("注册失败, 失败原因为： " +message + "  " + code);

                PromptMgr.Instance.ShowPrompt("注册失败, 失败原因为：" + message, 3.5f);
                return;
            }
            print("注册成功 ");
            // The inputs are read again inside the callback, so they hold whatever the fields
            // contain when the response arrives.
            UserLogin.Instance.Login(inputAccount.value, inputPassword.value,LoginFailHandle, LoginSuccessHandle);

        });
    }

    void LoginFailHandle()
    {
        PromptMgr.Instance.ShowPrompt("登录失败", 2f);
    }

    void LoginSuccessHandle()
    {
        UserLogin.Instance.InitUser();

        FormScale.Instance.OpenForm(UserLogin.Instance.User.transform);
        FormScale.Instance.CloseForm(this.transform);
    }
}
