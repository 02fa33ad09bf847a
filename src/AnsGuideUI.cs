/*
 * Guide-mode answer target. Every click dispatches hitboxevent with 0 and the box transform. Once
 * the guide has ended, a click disables the box collider at once, and 0.8 seconds later hides the
 * renderer and clears its texture.
 */
using UnityEngine;
using System.Collections;

public class AnsGuideUI : AnsUIBaseBehavior
{
    GameObject box;
    Renderer render;

    void Start()
    {
        //初始化游戏节点及显示
        render = GetComponentInChildren<Renderer>();
        box = render.gameObject;
    }
    //点击
    public override int OnClickListener()
    {
        GameFacade.Instance.dispatchEvent("hitboxevent", new object[] { 0, box.transform });
        if (GuideMgr.Instance != null && GuideMgr.Instance.GuideState == (int)GuideEnum.GuideEnd)
        {
            StartCoroutine(NoActive());
        }
        return 0;
    }
    //停用碰撞体
    IEnumerator NoActive()
    {
        box.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(0.8f);
        render.enabled = false;
        render.material.mainTexture = null;
    }
}
