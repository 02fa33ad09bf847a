/*
 * Read-only user view joining five getter interfaces plus getactlindex.
 */
using UnityEngine;
public  interface IUserGet:IGetCoins,IGetName,IGetGrade,IGetExpbar,IGetProp
{
    int getactlindex();
}
