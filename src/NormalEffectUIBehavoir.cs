/*
 * Effect for state 0 that plays whichever of a particle system, an alpha tween or a plain sprite
 * is on this object.
 */
using UnityEngine;
//精灵播放 更改变淡的程度
public class NormalEffectUIBehavoir : EffectUIBehavoir
{
    TweenAlpha TA;
    protected override void SetState()
    {
        state = 0;
    }
    protected override void Init()
    {
        TA = GetComponent<TweenAlpha>();
        sprite = GetComponent<UISprite>();
        PSystem = GetComponent<ParticleSystem>();
        // isLoop follows the particle system's loop flag when there is one. Otherwise, a sprite
        // with a TweenAlpha is one-shot and a sprite without one is looping. With neither
        // component, isLoop is left unchanged.
        if (PSystem != null)
        {
            isLoop = PSystem.loop;
        }
        else
        {
            if (sprite != null)
            {
                if (TA != null)
                {
                    isLoop = false;
                }
                else
                {
                    isLoop = true;
                }
            }
        }
    }
    public override void Play(Vector3 Pos)
    {
        if (PSystem != null)
        {
            PSystem.Play();
        }

        if (sprite != null)
        {
            // The tween is reset first so that every play fades from its start value. A sprite
            // without a tween is simply shown.
            if (TA != null)
            {
                TA.ResetToBeginning();
                TA.PlayForward();
            }
            else
            {
                sprite.enabled = true;
            }
        }
    }
}
