/*
 * Play and Stop switch a turret effect's particle system and sprite together and skip whichever is
 * missing. At startup, every effect whose state is not 0 is stopped.
 */
using UnityEngine;

/// <summary>
/// 炮台状态特效：state 为所属的道具状态，循环特效在状态期间持续播放
/// </summary>
public class EffectUIBehavoir : UIBase
{
    public int state;
    public bool isLoop;
    protected UISprite sprite;
    protected ParticleSystem PSystem;

    public override void m_Start()
    {
        SetState();
        Init();
        // 回合从状态 0 开始：其余状态的特效等到其状态到来再播放
        if (state != 0) Stop();
    }

    /// <summary>
    /// Runs before Init and before the state check, so an override can set state first.
    /// </summary>
    protected virtual void SetState()
    {
    }

    protected virtual void Init()
    {
        sprite = GetComponent<UISprite>();
        PSystem = GetComponent<ParticleSystem>();
        // An effect with no particle system counts as looping.
        isLoop = PSystem != null ? PSystem.loop : true;
    }

    public virtual void Play(Vector3 Pos)
    {
        if (PSystem != null) PSystem.Play();
        if (sprite != null) sprite.enabled = true;
    }

    public virtual void Stop()
    {
        if (PSystem != null) PSystem.Stop();
        if (sprite != null) sprite.enabled = false;
    }
}
