/*
 * Write-side user contract joining four add and use interfaces, plus SAVE and setactlindex.
 */
using UnityEngine;
public  interface IUserSet:IAddCoins,IAddExp,IAddProp,IUseProp
{
    /// <summary>
    /// 保存谜题进度等全部数据
    /// </summary>
    void SAVE(bool isUpdate);

    void setactlindex(int _index, UnityEngine.Events.UnityAction<object> call = null);
}
