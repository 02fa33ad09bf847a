/*
 * Base game loop. Awake sets the static Instance. Start initializes GF, starts the UIM tree and
 * subscribes to the Dispose event, which tears both down and clears Instance.
 */
using UnityEngine;

public class BaseLoop : MonoBehaviour {
    public UIBase UIM;
    protected Facade GF;
    public static BaseLoop Instance;

    #region (仿Java)
    //释放
    protected virtual void Dispose(System.Object data)
    {
        GF.Dispose();
        UIM.Dispose();
        Instance = null;
    }
    //引擎加载初始
    protected virtual void m_Awake()
    {
        Instance = this;
    }
    protected virtual void m_Start()
    {
        // GF is never assigned in this class, so a subclass has to set it before Start runs.
        GF.Init();
        UIM.m_Start();
        GF.registerEvent("Dispose", Dispose);
    }
    //引擎加载循环
    protected virtual void m_Update()
    {
        GF.Update();
    }
    #endregion
    #region  (类native)
    public virtual string NAME()
    {
        return "BaseLoop";
    }
    #endregion
    #region (仿Unity)
    protected virtual void Awake()
    {
        m_Awake();
    }
    protected virtual void Start()
    {
        m_Start();
    }
    #endregion
}
