/// <summary>
/// Manager base that holds back its InitSub until two things hold: Init has been called with data,
/// and every BaseBhv slot reported by GameTool.GetPropertyobjs is filled. Both Init and each child
/// registration call OnInit, so whichever comes last starts the setup. isInit makes it run once,
/// and InitCallBack fires after it.
/// </summary>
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
        object[] bhvs = GameTool.GetPropertyobjs(this, "BaseBhv", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        bool allRegistered = true;
        if (bhvs != null && bhvs.Length > 0)
        {
            for (int i = 0; i < bhvs.Length; i++)
            {
                if (bhvs[i] == null) allRegistered = false;
            }
        }

        if (allRegistered && IsCanInit)
        {
            isInit = true;
            // Replaces null so that InitSub loops can read data.Length.
            if (data == null) data = new object[] { };
            InitSub(data);
            if (InitCallBack != null) InitCallBack();
        }
    }
}
