/*
 * Usage modes running from none at zero through alone and online to all.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

    [SerializeField]
    public enum UsingState
    {
      none,
      alone,
      online,
      all
    }
