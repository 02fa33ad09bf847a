/*
 * Effect that EffectUIManager groups under state PropFiveCoins.PINDEX.
 */
using UnityEngine;

public class RedEffectUIBehavoir : EffectUIBehavoir
{
    protected override void SetState()
    {
        state = PropFiveCoins.PINDEX;
    }
}
