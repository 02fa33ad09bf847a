/*
 * Time-prop flight effect whose Pindex is PropAddTimer.PINDEX; m_Start replaces the base start.
 */
using UnityEngine;

public class TIMEPropEffUIBehavoir : PropEffectUIBehavoir
{
    public override void m_Start()
    {
        Pindex = PropAddTimer.PINDEX;
    }
}
