/*
 * Update notification codes from 1100 to 1600 in steps of 100.
 */
using UnityEngine;

public enum UserManagerEnum
{
    UpdateCoins=1100,
    UpdateGrade=1200,
    UpdateExp=1300,
    UpdateName = 1400,
    UpdateProp = 1500,
    UpdateOther = 1600,
}
