/*
 * UI effect codes numbered one after another from 5201 to 5205.
 */
using UnityEngine;

public enum UIEFFEnum
{
    PropAddTimer=5201,
    AnsAddTimer=5202,
    AnsAddCoins=5203,
    QuickAns = 5204,
    AnsDelTimer=5205
}
