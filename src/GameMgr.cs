/*
 * Lazy singleton holding the TableSys and the user handle. Init loads the tables through a
 * callback. Only when they are ready does it create a UserPrivateHandle over them and initialise
 * it with the caller's callback, so userhandle stays null until then.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameMgr : IHandle
{
    private static GameMgr _instance;
    private TableSys _tableSys;
    private IUserHandle _userhandle;
    public int selectlevel;
    private GameMgr()
    {
        // The constructor registers itself, which is why Instance does not keep the result of new.
        _instance = this;
        _tableSys = new TableSys();
    }

    public static GameMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                new GameMgr();
            }
            return _instance;
        }
    }
    public TableSys tableSys
    {
        get { return _tableSys; }

    }

    public IUserHandle userhandle
    {
        get { return _userhandle; }
    }
    public void Init(UnityAction call = null)
    {
        _tableSys.Init(
                delegate()
                {
                    _userhandle = new UserPrivateHandle(_tableSys);
                    userhandle.Init(call);
                }
            );
    }

    public void Dispose(UnityAction call = null)
    {
        _tableSys.Dispose();
    }

    public void Update()
    {

    }
}
