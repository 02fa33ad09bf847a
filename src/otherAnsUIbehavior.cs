/*
 * Play rebinds the cube to new data on each reuse: it removes a leftover auto-answer effect, loads
 * the icon texture, re-enables the renderer, collider and animator, then tweens the cube from
 * StartPos to EndPos. Release runs on arrival or after a successful click.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 答题中飞行的方块：显示图标，从起点飞到终点，到达后回收（"ADDRES"）
/// </summary>
public class otherAnsUIbehavior : AnsUIBaseBehavior
{
    public Vector3 StartPos;
    public Vector3 EndPos;
    public Animator Anim;
    public float duration;

    public void Play(AnsUIbaseData data)
    {
        ansUIData = data;
        Transform autoeff = transform.Find("yuanbox/eff_auto");
        if (autoeff != null) DestroyImmediate(autoeff.gameObject);//回收前的自动答题标记
        Renderer render = GetComponentInChildren<Renderer>();
        // IsPropIcon decides whether Icon is cast to PropData or to BaseIconData; a mismatch
        // throws.
        string url = data.IsPropIcon ? ((PropData)data.Icon).url : ((BaseIconData)data.Icon).url;
        render.material.mainTexture = Resources.Load<Texture>(url);
        render.enabled = true;
        GetComponentInChildren<BoxCollider>().enabled = true;
        Anim.speed = 1;
        transform.position = StartPos;
        transform.DOMove(EndPos, duration).SetEase(Ease.Linear).OnComplete(Release).Play();
    }

    //点击：道具图标收集道具，其他图标按图标名答题
    public override int OnClickListener()
    {
        // Returns 2 when there is no data or the answer is wrong. Returns 0 after collecting a
        // prop or giving a right answer, and only those two cases release the cube.
        if (ansUIData == null) return 2;
        if (ansUIData.IsPropIcon)
        {
            GameFacade.Instance.AddProps(((PropData)ansUIData.Icon).Name);
        }
        else if (!GameFacade.Instance.AnsRight(GetIconName()))
        {
            return 2;
        }
        Release();
        return 0;
    }

    void Release()
    {
        // The move is killed first so that its OnComplete cannot call Release a second time after
        // a click has released the cube.
        transform.DOKill();
        GameFacade.Instance.dispatchEvent("ADDRES", gameObject);
    }

    public override void Dispose()
    {
        transform.DOKill();
        gameObject.SetActive(false);
    }
}
