/*
 * Effect that EffectUIManager groups under state PropdoubleCoins.PINDEX.
 */
using UnityEngine;

public class YellowEffectUIBehavoir : EffectUIBehavoir
{
    protected override void SetState()
    {
        state = PropdoubleCoins.PINDEX;
    }
}
