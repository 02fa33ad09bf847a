/*
 * Three prop usage stages, with NotUse as the default zero value.
 */
using UnityEngine;
using UnityEngine.UI;

    [SerializeField]
    public enum PropState
    {
        NotUse,
        Using,
        UseEnd
    }
