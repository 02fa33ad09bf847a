/*
 * Star count where each value equals its number of stars, and none is zero.
 */
using UnityEngine;

public enum StarState
{
 one=1,
 two=2,
 three=3,
 none=0
}
