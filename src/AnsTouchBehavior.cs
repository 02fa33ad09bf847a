/*
 * Each tap on this widget casts a ray from the screen center, not from the tap point, and passes
 * the hit to the nearest AnsUIBaseBehavior on the hit object or its parents. The widget's
 * BoxCollider gates taps and starts disabled.
 */
using UnityEngine;

/// <summary>
/// 答题点击：点击屏幕时从屏幕中心发射射线，点中的方块作答（AR 模式 TouchMgr 的对应）
/// 由 "IconBtnActive" 事件开关
/// </summary>
public class AnsTouchBehavior : UIBase
{
    public override void m_Start()
    {
        GameFacade.Instance.registerEvent("IconBtnActive", IconBtnActive);
        IconBtnActive(false);
        UIEventListener.Get(gameObject).onClick = RayTouch;
    }

    void IconBtnActive(object data)
    {
        // The event payload must be a bool; any other value makes the cast throw.
        GetComponent<BoxCollider>().enabled = (bool)data;
    }

    void RayTouch(GameObject go)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit) && hit.collider != null)
        {
            AnsUIBaseBehavior box = hit.transform.GetComponentInParent<AnsUIBaseBehavior>();
            if (box)
            {
                box.OnClickListener();
            }
        }
    }
}
