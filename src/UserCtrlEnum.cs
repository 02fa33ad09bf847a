/*
 * User command codes grouped in the same hundreds as UserManagerEnum: 11xx coins, 12xx grade, 13xx
 * exp, 15xx props, 16xx other.
 */
using UnityEngine;

public enum UserCtrlEnum
{
    AddCois=1101,
    GetCoins=1102,
    AddExp=1301,
    GetExp=1302,
    AddProp=1501,
    UserProp=1502,
    GetProp=1503,
    GetAllProp=1504,
    AddGrade=1201,
    GetGrade=1202,
    AddLevelActive=1601,
    GetLevelActive=1602,
    AddNewUQIndex=1603,
    GetNewUQIndex=1604,
    GetUserName=1605,
    SaveUserData=1606,
    AddCall=1607,
    DelCall=1608,
}
