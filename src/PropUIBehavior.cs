/*
 * Base class for prop buttons. m_Start lets the subclass set PropName and PIndex through InitSub,
 * then finds the get and use effects and the count label. It registers GetPropEff and ReafrashProp
 * and dispatches ReafrashProp once, so the count and button state start out current. Each frame,
 * Update copies the prop's remaining percentage into timerPer for subclasses, and OnClick uses the
 * prop only while answering.
 */
using UnityEngine;

public abstract class PropUIBehavior : UIBase
{
    //旋转的道具  //滑动条动态改变
    protected string PropName;//名字
    protected int PIndex;//对应的道具回合数
    protected int PropNum;

    UILabel numlabel;
    PropUIEffPlay PropGS;
    PropUIEffPlay PropUS;
    public float timerPer
    {
        get;
        protected set;
    }
    #region Main Method
    protected abstract void InitSub();
    public override void m_Start()
    {
        // InitSub must run first, because the event handlers and the percentage lookup depend on
        // PropName and PIndex.
        InitSub();
        // Init Eff
        PropGS = transform.FindChild("eff_get").GetComponent<PropUIEffPlay>();
        PropUS = transform.FindChild("eff_use").GetComponent<PropUIEffPlay>();
        // The first UILabel found among the children displays the count.
        numlabel = GetComponentInChildren<UILabel>();
        //注册事件
        GameFacade.Instance.registerEvent("GetPropEff", Playeff);
        GameFacade.Instance.registerEvent("ReafrashProp", RefrashInfo);
        // ReafrashProp is a broadcast, so every registered prop button refreshes, not just this
        // one.
        GameFacade.Instance.dispatchEvent("ReafrashProp", null);
        enabled = true;
    }
    protected virtual void Update()
    {
        // 更新数据
        if (GameFacade.Instance != null)
        {
            timerPer = GameFacade.Instance.GetPropPercent(PropName);
        }

    }


    public override void Dispose()
    {
        enabled = false;
        base.Dispose();
    }
    #endregion
    protected virtual void OnClick()
    {
        // Clicks outside the Answering state do nothing. Otherwise the prop is used, the count is
        // redrawn and the use effect plays.
        if (GameFacade.Instance.gameState.GetState() == AnsState.Answering)
        {
            GameFacade.Instance.UsingProp(PropName);
            RefrashInfo(null);
            PropUS.Play();
        }
    }

    void Playeff(object data)
    {
        int pindex = (int)data;
        // GetPropEff carries a prop number, and only the button with a matching PIndex plays its
        // get effect.
        if (pindex == PIndex)
        {
            // 播放得到道具的特效
            PropGS.Play();
        }

    }
    void RefrashInfo(object data)
    {
        // 更新交互  按钮是否可用
        PropNum = GameFacade.Instance.GetPropCount(PropName);
        numlabel.text = PropNum.ToString();
        // A count of zero or less disables the button, and any positive count enables it.
        if (PropNum <= 0)
        {
            disabledButton();
        }
        else
        {
            enabledButton();
        }
    }
    void disabledButton()
    {
        GetComponent<UIButton>().isEnabled = false;
    }
    void enabledButton()
    {
        GetComponent<UIButton>().isEnabled = true;
    }

}
