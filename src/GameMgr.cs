using UnityEngine;
using UnityEngine.Events;

public class GameMgr : IHandle
{
    private static GameMgr _Instacne;
    private TableSys _tableSys;
    private IUserHandle _userhandle;
    public int selectlevel;
    private GameMgr()
    {
        _Instacne = this;
        _tableSys = new TableSys();
    }

    public static GameMgr Instacne
    {
        get
        {
            if (_Instacne == null)
            {
                new GameMgr();
            }
            return _Instacne;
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
