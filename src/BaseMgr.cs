public abstract class BaseMgr : BaseBhv
{
    public UnityEngine.Events.UnityAction InitCallBack;
    object[] data;
    private bool isInit;
    protected bool IsCanInit;

    protected BaseMgr() { }

    public override void Init(params object[] data)
    {
        this.data = data;
        IsCanInit = true;
        OnInit();
    }
    protected abstract void RegistBhv(string type,BaseBhv bhv);

    public void RegisterBhv(string type,BaseBhv bhv)
    {
        RegistBhv(type, bhv);
        OnInit();
    }

    protected virtual void OnInit()
    {
        if (isInit) return;
        object[] ob = GameTool.GetPropertyobjs(this, "BaseBhv", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        bool isInitnull = true;
        if (ob != null && ob.Length > 0)
        {
            for (int i = 0; i < ob.Length; i++)
            {
                if (ob[i] == null) isInitnull = false;
            }
        }

        if (isInitnull && IsCanInit)
        {
            isInit = true;
            if (data == null) data = new object[] { };
            InitSub(data);
            if (InitCallBack != null) InitCallBack();
        }
    }
}
