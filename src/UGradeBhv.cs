/*
 * Grade label: InitSub caches the UILabel, and UpdateInfo shows data[0], which must be a string.
 */
using UnityEngine;

public class UGradeBhv : BaseBhv
{
    UILabel grade;
    public UGradeBhv() { }
    protected override void InitSub(params object[] data)
    {
        grade = GetComponent<UILabel>();
    }

    public override void UpdateInfo(params object[] data)
    {
        grade.text = (string)data[0];
    }
}
