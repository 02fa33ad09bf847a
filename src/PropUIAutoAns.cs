/*
 * Auto-answer prop button. InitSub registers AutoAns for the UPropAUTOaNS event, loads the prop's
 * name and number from PropT, and finds the child named eff. When the event fires, AutoAnsEvent
 * turns off the icon buttons and pauses answering, then shows the effect for 2 seconds. It then
 * restores both and calls PlayAutoEff. Update hides the slider while the prop's timer percentage
 * is zero and shows it otherwise.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 自动回答 不涉及到答案 只是让关卡所有题自动回答
/// </summary>
public class PropUIAutoAns : PropUIBehavior
{
    public UISlider slider;
    GameObject autoeff;
    protected override void InitSub()
    {
        // 事件注册
        GameFacade.Instance.registerEvent("UPropAUTOaNS", AutoAns);

        PropData pd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", PropAutoAns.PINDEX - 1);
        PropName = pd.Name;
        PIndex = pd.SerialNum;
        autoeff = transform.FindChild("eff").gameObject;
    }
    void AutoAns(object data)
    {
        // 播放 道具的特效
        StartCoroutine(AutoAnsEvent());
    }
    IEnumerator AutoAnsEvent()
    {
        // Buttons and answering stay off for the whole 2-second effect and are switched back on
        // before PlayAutoEff runs.
        GameFacade.Instance.dispatchEvent("IconBtnActive", false);
        GameFacade.Instance.gameState.SetState(AnsState.Pause);
        autoeff.SetActive(true);
        autoeff.GetComponent<PropUIEffPlay>().Play();
        yield return new WaitForSeconds(2);
        autoeff.SetActive(false);
        GameFacade.Instance.dispatchEvent("IconBtnActive", true);
        GameFacade.Instance.gameState.SetState(AnsState.Answering);
        GameFacade.Instance.PlayAutoEff();

    }
    IEnumerator AutoAnsEvent1()
    {
        GameFacade.Instance.dispatchEvent("IconBtnActive", false);
        GameFacade.Instance.gameState.SetState(AnsState.Pause);
        autoeff.SetActive(true);
        autoeff.GetComponent<PropUIEffPlay>().Play();
        yield return new WaitForSeconds(5);
        autoeff.SetActive(false);
        GameFacade.Instance.gameState.SetState(AnsState.Answering);
        GameFacade.Instance.AutoAnswer();
    }
    protected override void Update()
    {
        base.Update();
        // SetActive is called only when the slider's state has to change, but its value is written
        // every frame.
        if (timerPer == 0)
        {
            if (slider.gameObject.activeInHierarchy)
            {
                slider.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!slider.gameObject.activeInHierarchy)
            {
                slider.gameObject.SetActive(true);
            }
        }
        slider.value = timerPer;
    }
}
