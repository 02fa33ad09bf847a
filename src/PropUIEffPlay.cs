/*
 * Replays every animator and particle system collected from this transform. Start collects them,
 * and Play does the collecting itself when Start has not run yet, so Play also works before Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropUIEffPlay : MonoBehaviour
{
    private List<Animator> anims;
    private List<ParticleSystem> ps;
    void Start()
    {
        anims = new List<Animator>();
        ps = new List<ParticleSystem>();
        Formula.RegistorCom<Animator>(ref anims, transform);
        Formula.RegistorCom<ParticleSystem>(ref ps, transform);
    }
    //道具播放的特效
    public void Play()
    {
        // Start 还没调用怎么办
        if (anims == null)
        {
            anims = new List<Animator>();
            Formula.RegistorCom<Animator>(ref anims, transform);
        }
        if (ps == null)
        {
            ps = new List<ParticleSystem>();
            Formula.RegistorCom<ParticleSystem>(ref ps, transform);
        }
        for (int i = 0; i < anims.Count; i++)
        {
            Animator anim = anims[i];
            // Disabled animators are enabled before they are replayed.
            if (!anim.enabled)
            {
                anim.enabled = true;
            }
            // Each animator restarts its current clip on layer 0 from time 0. An animator with no
            // current clip is left as it is.
            AnimatorClipInfo[] clips = anim.GetCurrentAnimatorClipInfo(0);
            if (clips.Length > 0) anim.Play(clips[0].clip.name, 0, 0);//刚启用的动画还没有当前片段
        }
        for (int i = 0; i < ps.Count; i++)
        {
            ParticleSystem p = ps[i];
            p.Play();
        }

    }

}
