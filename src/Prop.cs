/*
 * Abstract timed prop state. While PState is Using, Update lowers timer by the frame time; on the
 * first frame it is at or below zero, Dispose marks the prop UseEnd instead.
 */
using UnityEngine;
/// <summary>
/// 道具
/// 1、有时效性道具 如奖励应答题时间
/// 2、唯一 道具如遥控器 积累在玩家处 使用期限为下一次退出家
/// </summary>
public abstract class Prop : ISystem {
    public double EffectTimer;
    public UsingState UState;
    public PropState PState;
    protected double timer;

    public override void Update()
    {
        if (PState == PropState.Using)
        {
            if (timer <= 0)
            {
                Dispose();
                return;
            }
            timer -= Time.deltaTime;
        }
    }

    public override void Dispose()
    {
        PState = PropState.UseEnd;
        Debug.Log(NAME + "END------");
    }
}
