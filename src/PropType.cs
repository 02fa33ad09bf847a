/*
 * Prop kinds, with none as the zero default ahead of three real kinds.
 */
using UnityEngine;

public enum PropType
{
    none,
    PerTimer,
    PerCoins,
    AutoAns,
}
