/*
 * Touch layer for the AR view. InitSub starts with its collider off and registers four state
 * callbacks through call id 2100: start and continue switch the collider on, end and failure
 * switch it off. It also registers with the ARFacade from data and routes clicks to RayTouch,
 * which casts a ray from the screen centre.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

using CscriptsV2;

public class TouchMgr : BaseBhv
{
    ARFacade facade;//注册类
    public TouchMgr() { }

    protected override void InitSub(params object[] data)
    {
        UpdateInfo(false);
        CallBehavoirMethod(2100, null, Ans.AnsStaus.Startqd, (UnityAction < object>)((object obj) =>
        {
            UpdateInfo(true);
        }));

        CallBehavoirMethod(2100, null, Ans.AnsStaus.EndAllqd, (UnityAction< object>)((object obj) =>
        {
            UpdateInfo(false);
        }));

        CallBehavoirMethod(2100, null, Ans.AnsStaus.Failedqd, (UnityAction<object>)((object obj) =>
        {
            UpdateInfo(false);
        }));

        CallBehavoirMethod(2100,null, Ans.AnsStaus.Continueqd, (UnityAction<object>)((object obj) =>
        {
            UpdateInfo(true);
        }));

        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsEqualClass(data[i], "ARFacade"))
            {
                facade = (ARFacade)data[i];
                facade.Register(this);
            }
        }
        UIEventListener.Get(this.gameObject).onClick = RayTouch;
    }

    private void RayTouch(GameObject go)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit) && hit.collider != null)
        {
            // The BaseBhv on the hit object or its parents gets an argument-less UpdateInfo; prop
            // buttons refresh their counts this way.
            BaseBhv btn = hit.transform.GetComponentInParent<BaseBhv>();
            if (btn)
            {
                btn.UpdateInfo();
            }
        }
        // Runs on every click, hit or not, so facade must have been set by InitSub.
        facade.PlayTouchEff();
    }

    public override void UpdateInfo(params object[] data)
    {
        if (data != null)
        {
            foreach (var item in data)
            {
                if (GameTool.IsEqualBaseType(item, typeof(Boolean).Name))
                {
                    // Any bool in data triggers the read, but the value is taken from data[0], so
                    // callers pass the flag first.
                    bool isTouch = (bool)data[0];
                    GetComponent<BoxCollider>().enabled = isTouch;
                    break;
                }
            }
        }
    }
}
