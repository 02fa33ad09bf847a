/*
 * ShowStep opens this singleton overlay with the step's name as the tip and keeps the callback. A
 * click on its collider, through NGUI's OnClick, closes the overlay, records the guide as done on
 * MainFacade and runs that callback.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 新手引导：展示一步，点击后结束并记入存档
/// </summary>
public class GuideMgr : MonoBehaviour
{
    public static GuideMgr Instance;
    public UILabel tip;
    public int GuideState { get; private set; }
    private UnityAction stepEnd;

    void Awake()
    {
        Instance = this;
        GuideState = (int)GuideEnum.GuideStart;
    }

    public void ShowStep(GuideStep step, UnityAction callback)
    {
        // Replaces any earlier callback that has not run yet.
        stepEnd = callback;
        GuideState = (int)GuideEnum.GuideStart;
        gameObject.SetActive(true);
        // The collider is enabled only while the step shows and is disabled again by the click.
        GetComponent<BoxCollider>().enabled = true;
        if (tip != null) tip.text = step.ToString();
    }

    void OnClick()
    {
        GuideState = (int)GuideEnum.GuideEnd;
        GetComponent<BoxCollider>().enabled = false;
        gameObject.SetActive(false);
        MainFacade.Instance.IsGuide = true;
        if (stepEnd != null) stepEnd();
    }
}
