/*
 * Name label: InitSub caches the UILabel, and UpdateInfo shows data[0], which must be a string.
 */
using UnityEngine;

public class UNameBhv : BaseBhv
{
    UILabel uname;

    public UNameBhv() { }
    protected override void InitSub(params object[] data)
    {
        uname= GetComponent<UILabel>();
    }

    public override void UpdateInfo(params object[] data)
    {
        uname.text = (string)data[0];
    }
}
