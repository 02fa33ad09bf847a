/*
 * A pooled effect goes back to its AnsEffect through Dispose, which also cancels any pending timed
 * Dispose.
 */
using UnityEngine;

/// <summary>
/// 对象池中的特效：时间到后由 Dispose 交回所属的 AnsEffect
/// </summary>
public class AnsEffectUIBehavoir : UIBase
{
    public AnsEffect anseffect;
    public float timer = 1f;

    public override void m_Start()
    {
    }

    //普通特效按时间自动回收，派生的特效自行调用 Dispose
    protected virtual void OnEnable()
    {
        // GetType is compared exactly, not with is, so only the base class schedules itself, after
        // timer seconds (1 by default).
        if (GetType() == typeof(AnsEffectUIBehavoir)) Invoke("Dispose", timer);
    }

    public override void Dispose()
    {
        CancelInvoke("Dispose");
        if (anseffect != null) anseffect.Stop(gameObject);
    }
}
