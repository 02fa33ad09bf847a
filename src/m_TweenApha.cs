/*
 * Replays a TweenAlpha from the start each time the object is enabled. On disable, it puts the
 * alpha back to the tween's from value on whichever target mCache found.
 */
using UnityEngine;

public class m_TweenApha : MonoBehaviour {

    UIRect rect;
    Material mat;
    SpriteRenderer sr;
    TweenAlpha tweenalpha;

    void mCache()
    {
        tweenalpha = GetComponent<TweenAlpha>();
        rect = GetComponent<UIRect>();
        sr = GetComponent<SpriteRenderer>();
        // Targets are tried in order: a UIRect or SpriteRenderer on this object, then a Renderer's
        // material, then a UIRect on a child.
        if(rect == null && sr == null)
        {
            var r = GetComponent<Renderer>();
            if(r != null)
            {
                // Reading material gives this renderer its own material instance, so alpha changes
                // do not touch other objects.
                mat = r.material;
            }
            if(mat == null)
            {
                rect = GetComponentInChildren<UIRect>();
            }
        }
    }

    void Awake()
    {
        mCache();
    }

    void OnEnable()
    {
        // Needs a TweenAlpha on this object; Unity runs Awake before OnEnable, so the cache is
        // ready.
        tweenalpha.ResetToBeginning();
        tweenalpha.PlayForward();
    }

    void OnDisable()
    {
        if(rect != null)
        {
            rect.alpha = tweenalpha.from;
        }
        if(sr != null)
        {
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, tweenalpha.from);
        }
        if(mat != null)
        {
            mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, tweenalpha.from);
        }
    }
}
