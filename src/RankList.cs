/*
 * Wraps one string-keyed dictionary; in a default struct value paramsITem is null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public struct RankList
{
    public Dictionary<string, object> paramsITem;
}
