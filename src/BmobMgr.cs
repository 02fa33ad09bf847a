/*
 * Wraps the Bmob Unity SDK for user accounts. A scene singleton holds the BmobUnity component and
 * the logged-in BmobUserData. Its methods register, log in, push user updates and fetch
 * leaderboard pages from the _User table, reporting back through optional callbacks. Login
 * compares the server record's version with GameData.localDataVersion and sends the user back when
 * the local number is higher. SDK error text is parsed by pulling out its first brace-delimited
 * JSON object. BmobUserData defines the serialized user fields, and GameData keeps static session
 * settings, with the account name persisted in PlayerPrefs.
 */
using UnityEngine;
using cn.bmob.api;
using LitJson;
using cn.bmob.io;
using System.Collections.Generic;
using System;
using cn.bmob.http;
using cn.bmob.response;
using cn.bmob.exception;

public class BmobMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so Instance returns null until this component has awoken; a second BmobMgr
    /// would overwrite it.
    /// </summary>
    private static BmobMgr _instance;

    /// <summary>
    /// Looked up on the same GameObject in Awake; every server call in this class goes through it.
    /// </summary>
    private BmobUnity _bmobUnity;

	/// <summary>
	/// The session's user record: UserRegist fills it in place, UserLogin replaces it with the
	/// server's copy, and updateData sends it.
	/// </summary>
	private BmobUserData _userData;

    /// <summary>
    /// Both query methods assign their result list here.
    /// </summary>
    public List<BmobUserData> rankOrderCoin = new List<BmobUserData>();
    public List<BmobUser> rankOrderExp = new List<BmobUser>();
    public List<BmobUser> rankOrderGrade = new List<BmobUser>();

    public static BmobMgr Instance
    {
        get
        {
            return _instance;
        }
    }

    public BmobUnity bmobUnity
    {
        
        get
        {
            return _bmobUnity;
        }
    }

	public BmobUserData userData
	{
		get
		{
			return _userData;
		}
		set
		{
			_userData = value;
		}
	}

    void Awake()
    {
		// A blank record exists from the start so UserRegist can set fields on it before any
		// login.
		_userData = new BmobUserData ();
		_instance = this;
        _bmobUnity = GetComponent<BmobUnity>();
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <param name="userName">用户名</param>
    /// <param name="password">密码</param>
    /// <param name="registFail">注册失败的回调</param>
    /// <param name="registSuccess">注册成功回调</param>
    public void UserRegist(string userName, string password, Action registFail = null, Action registSuccess = null)
    {
        userData.username = userName;
        userData.password = password;
        // init runs after the credentials are set and resets name, grade, exp, coin, version and
        // level to starting values (version 0, level 1).
        userData.init();
        bmobUnity.Signup<BmobUserData>(userData, (BmobUserData resp, BmobException exception) => {
            // The SDK reports failure through a non-null exception; getError and getErrorCode
            // parse its Message, which may be plain text or text containing a JSON object.
            if (exception != null)
            {
                string message = getError(exception.Message);
                int code = getErrorCode(exception.Message);
                print("注册失败, 失败原因为： " + message + "  " + code);
                print("注册失败, 失败原因为： " + GetAttribute(exception.Message, "code"));

                if (registFail != null)
                {
                    registFail();
                }
                return;
            }
            if (registSuccess != null)
            {
                registSuccess();
            }
            print("注册成功 ");
        });
    }

    /// <param name="userName">用户名</param>
    /// <param name="password">密码</param>
    /// <param name="loginFail">登录失败的回调</param>
    /// <param name="loginSuccess">登录成功回调，登录成功后，BmobMgr会更新Userdata这个变量</param>
    public void UserLogin(string userName, string password,Action loginFail = null, Action loginSuccess = null)
    {
        Instance.bmobUnity.Login<BmobUserData>(userName, password, (BmobUserData resp, BmobException exception) =>
        {
            if (exception != null)
            {
                print("登录失败, 失败原因为： " + exception.Message);
                PromptMgr.Instance.ShowPrompt("登录失败, 失败原因为：" + getError(exception.Message), 3.5f);
                if (loginFail != null)
                {
                    loginFail();
                }
                return;
            }
            PromptMgr.Instance.ShowPrompt("登录成功", 2f);
            Debug.Log("登录成功");
            GameData.SaveLocalAccountAndPwd(userName, password);
			userData = resp;
			// A record saved without a version is treated as version 1, the same start value as
			// GameData.localDataVersion.
			if (userData.version == null) {
				userData.version = 1;
			}

			// The higher version wins, read through BmobInt's string form. Example: server 5 and
			// local 3 set local to 5; server 3 and local 5 stamp the record with 5 and send it
			// with updateData.
			if (int.Parse (userData.version.ToString ()) >= GameData.localDataVersion) {
				GameData.localDataVersion = int.Parse (userData.version.ToString ());
			} else {
				userData.version = GameData.localDataVersion;
				updateData ();
			}
			// isLogin is set even while that updateData call is still pending.
			GameData.isLogin = true;
            if (loginSuccess != null)
            {
                loginSuccess();
            }

        });
    }

	/// <param name="updateFail">修改失败回调.</param>
	/// <param name="updateSuccess">修改成功回调.</param>
	public void updateData(Action updateFail = null, Action updateSuccess = null){
		// Sends the whole userData object, identified by objectId and authorised with
		// sessionToken; both come from the record that login returned.
		Instance.bmobUnity.UpdateUser(userData.objectId, userData, userData.sessionToken,(UpdateCallbackData resp, BmobException exception) => {
			if(exception != null){
				print("修改失败, 失败原因为： " + exception.Message);

				if (updateFail != null)
				{
					updateFail();
				}
				
				return;
			}
			if (updateSuccess != null)
            {
				updateSuccess();
            }
			print ("修改成功, @" + resp.updatedAt);
		});
	}

	/// <param name="_querryType">游戏币、经验、等级等排行枚举类型.</param>
	/// <param name="number">返回的查询结果数量.</param>
	/// <param name="_querySuccess">成功回调.</param>
	/// <param name="_queryFailed">失败回调.</param>
	public void FindQueryWithCount(QuerryType _querryType, int number, Action<QuerryType, List<BmobUserData>> _querySuccess = null, Action<string> _queryFailed = null)
    {
        // Builds a leaderboard query: at most number rows from _User, sorted in descending order
        // on the column named by the QuerryType.
        BmobQuery query = new BmobQuery();
        query.Limit(number); //返回数量
        query.OrderByDescending(_querryType.column);//设置降序排序
        bmobUnity.Find<BmobUserData>("_User",query, (QueryCallbackData<BmobUserData> resp, BmobException exception) => {
            if (exception != null)
            {
                if (_queryFailed != null)
                {
                    _queryFailed(exception.Message);
                }
                print("查询失败, 失败原因为： " + exception.Message);
                return;
            }

			List<BmobUserData> userDatas = resp.results;  //以列表形式返回查询到的数据

			// The results also stay in rankOrderCoin for later reads.
			rankOrderCoin = resp.results;
			
            
            BmobInt count = resp.count;  //满足条件的总数量            
            
            print("满足条件的对象个数为： " + count);//打印满足条件的对象个数
            foreach (BmobUserData userData in userDatas)
            {
                print("获取到的 ： " + userData.name + " " + userData.grade);
            }
            if (_querySuccess != null)
            {
                // The type is handed back so one handler can serve several boards.
                _querySuccess(_querryType, resp.results);
            }
        });
    }

    /// <summary>
    /// Runs the same query as FindQueryWithCount, but a failure is only printed and no callback
    /// runs.
    /// </summary>
    public void FindQueryWithCount2(QuerryType _querryType, int number,Action<QuerryType, List<BmobUserData>> _querySuccess = null)
    {
        BmobQuery query = new BmobQuery();
        query.Limit(number); //返回数量
        query.OrderByDescending(_querryType.column);//设置降序排序
        bmobUnity.Find<BmobUserData>("_User", query, (QueryCallbackData<BmobUserData> resp, BmobException exception) => {
            if (exception != null)
            {
                print("查询失败, 失败原因为： " + exception.Message);
                return;
            }

            List<BmobUserData> userDatas = resp.results;  //以列表形式返回查询到的数据

            rankOrderCoin = resp.results;

            BmobInt count = resp.count;  //满足条件的总数量            

            print("满足条件的对象个数为： " + count);//打印满足条件的对象个数
            foreach (BmobUserData userData in userDatas)
            {
                print("获取到的 ： " + userData.name + " " + userData.grade);
            }
            if (_querySuccess != null)
            {
                _querySuccess(_querryType, resp.results);
            }
        });
    }

    /// <summary>
    /// Returns the error text; for a message without JSON, this is the whole message.
    /// </summary>
    public string getError(string exception)
    {
        JsonData jd = getJsonData(exception);
        return jd["error"].ToString();
    }

    /// <summary>
    /// Returns the numeric code, which is 0 when the message held no JSON.
    /// </summary>
    public int getErrorCode(string exception)
    {
        JsonData jd = getJsonData(exception);
        return (int)jd["code"];
    }

    /// <summary>
    /// Looks up any field of the parsed error by name, such as "code" or "error".
    /// </summary>
    public string GetAttribute(string exception,string attribute)
    {
        JsonData jd = getJsonData(exception);
        if (jd[attribute].ToString() != null)
        {
            return jd[attribute].ToString();
        }
        return null;
    }

    private JsonData getJsonData(string exception)
    {
        // Splitting on both braces puts the text of the first {...} pair in errs[1]. Example: 'Bad
        // {"code":1,"error":"x"}' gives ['Bad ', '"code":1,"error":"x"', ''], and the braces are
        // added back before parsing.
        string[] errs = exception.Split('{', '}');
        JsonData jd = null;
        // Example: 'timeout' contains no brace and splits to one element, so the result is code 0
        // with error 'timeout'.
        if (errs.Length < 2)
        {
            //没有json的错误信息（如网络超时），整条信息即为错误原因
            jd = new JsonData();
            jd["code"] = 0;
            jd["error"] = exception;
            return jd;
        }
        jd = JsonMapper.ToObject("{" + errs[1] + "}");
        return jd;
    }
}

/// <summary>
/// The user record with its game fields. write and readFields use the same keys, so a saved record
/// reads back into the same properties.
/// </summary>
public class BmobUserData : BmobUser
{
	public BmobUserData(){
		
	}

	public BmobInt grade{ 
		get;
		set; 
	}

    public BmobInt level
    {
        get;
        set;
    }

	public string name{
		get;
		set;
	}

	public BmobInt exp{ 
		get;
		set;
	}

	public BmobInt coin{ 
		get; 
		set;
	}
	public BmobInt version{ 
		get;
		set;
	}
    public string prop
    {
        get;
        set;
    }
    /// <summary>
    /// Writes the base user fields first, then each game field under its property name.
    /// </summary>
    public override void write(BmobOutput output, bool all)
    {
        base.write(output, all);
        output.Put<int>("grade", grade);
        output.Put("name", name);
        output.Put("prop", prop);
        output.Put<int>("exp", exp);
        output.Put<int>("version", version);
        output.Put<int>("coin", coin);
        output.Put<int>("level", level);
    }

    /// <summary>
    /// Mirrors write: each key written there is read back here.
    /// </summary>
    public override void readFields(BmobInput input)
    {
        base.readFields(input);
        grade = input.getInt("grade");
        name = input.getString("name");
        prop = input.getString("prop");
        exp = input.getInt("exp");
        version = input.getInt("version");
        coin = input.getInt("coin");
        level = input.getInt("level");
    }

    /// <summary>
    /// The display name is the GameData prefix followed by the string form of the device
    /// identifier's hash code.
    /// </summary>
    public void init(string name = "player",int grade = 0,int exp= 0,int coin = 0,int version = 0,int level = 1)
    {
        this.name = GameData.firstUserName + GameData.lasName;
        this.grade = grade;
        this.exp = exp;
        this.coin = coin;
        this.version = version;
        this.level = level; 
    }
}

public class GameData
{
    public static int rankitemCount = 50;

    /// <summary>
    /// The decimal string form of the device identifier's hash code.
    /// </summary>
    public static string autoAccount = SystemInfo.deviceUniqueIdentifier.GetHashCode().ToString();
    public static string autoPassword = "123456";
    public static string lasName = SystemInfo.deviceUniqueIdentifier.GetHashCode().ToString();
    public static string firstUserName = "比利_";

    private static bool _isFirstLogion = false;
    public static bool isFirstLogion
    {
        get
        {
            return _isFirstLogion;
        }
        set
        {
            _isFirstLogion = value;
        }
    }

    private static bool _isAutoLogion = true;
    public static bool isAutoLogion
    {
        get
        {
            return _isAutoLogion;
        }
        set
        {
            _isAutoLogion = value;
        }
    }

    private static bool _isAutoRegist = false;
    public static bool isAutoRegist
    {
        get
        {
            return _isAutoRegist;
        }
        set
        {
            _isAutoRegist = value;
        }
    }

    /// <summary>
    /// A plain static, so it starts at 1 on each launch; UserLogin raises it to the server's
    /// version when that is higher.
    /// </summary>
    private static int _localDataVersion = 1;
    public static int localDataVersion
    {
        get
        {
            return _localDataVersion;
        }
        set
        {
            _localDataVersion = value;
        }
    }

    public static bool isLogin = false;
    /// <summary>
    /// Called after a successful login. The account survives restarts through localAccount, while
    /// the password lasts only for this run.
    /// </summary>
    public static void SaveLocalAccountAndPwd(string account, string pwd)
    {
        localAccount = account;
        localPwd = pwd;
    }

    /// <summary>
    /// Reads fall back to an empty string when nothing has been saved.
    /// </summary>
    public static string localAccount
    {
        get
        {
            return PlayerPrefs.GetString("localAccount", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("localAccount", value);
        }
    }

    //密码只留在内存里，不写入本地存储
    private static string _localPwd = string.Empty;
    public static string localPwd
    {
        get
        {
            return _localPwd;
        }
        set
        {
            _localPwd = value;
        }

    }
}
