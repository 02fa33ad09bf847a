/*
 * Double-coins prop button with a timer slider. InitSub loads the prop from PropT and caches the
 * slider. A click plays PbgM as background music after the base click, and Update shows the slider
 * only while timerPer is nonzero.
 */
using UnityEngine;

public class PropUIdoubleCoins : PropUIBehavior
{
    public GameObject sliderObj;
    public  AudioClip PbgM;
    protected UISlider slider;

    protected override void InitSub()
    {

        // 具体注意的是 PropName应该是一个固定地 为记录入   
        PropData pd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", PropdoubleCoins.PINDEX - 1);
        PropName = pd.Name;
        PIndex = pd.SerialNum;
        slider = sliderObj.GetComponent<UISlider>();
    }

    protected override void OnClick()
    {
        // PbgM plays after every click, whether or not the base class used the prop.
        base.OnClick();
        GlobalUIManager.Instance.PlayBgMusic(PbgM);
    }

    protected override void Update()
    {
        base.Update();

        // The slider is hidden only while timerPer is exactly 0.
        if (timerPer == 0)
        {
            if (sliderObj.activeInHierarchy)
            {
                sliderObj.SetActive(false);
            }
        }
        else
        {
            if (!sliderObj.activeInHierarchy)
            {
                sliderObj.SetActive(true);
            }
        }
        slider.value = timerPer;
    }
}
