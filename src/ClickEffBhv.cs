/*
 * Freezes its animator on the state it starts in, then replays that state from the beginning at
 * normal speed on every UpdateInfo call.
 */
using UnityEngine;

public class ClickEffBhv : BaseBhv
{
    Animator anim;
    int nameHash;

    void Start()
    {
        Init();
    }
    protected override void InitSub(params object[] data)
    {
        anim = GetComponent<Animator>();
        // Speed 0 holds the animation still until UpdateInfo sets the speed back to 1.
        anim.speed = 0;
        nameHash = anim.GetCurrentAnimatorStateInfo(0).shortNameHash;
    }

    public override void UpdateInfo(params object[] data)
    {
        anim.speed = 1;
        anim.Play(nameHash, 0, 0);
    }
}
