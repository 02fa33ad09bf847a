/*
 * Coin label: InitSub caches the UILabel, and UpdateInfo shows data[0], which must be a string.
 */
using UnityEngine;

public class UCoinsBhv : BaseBhv
{
    UILabel coins;
    public UCoinsBhv() { }

    protected override void InitSub(params object[] data)
    {
        coins = GetComponent<UILabel>();
    }

    public override void UpdateInfo(params object[] data)
    {
        coins.text = (string)data[0];
    }
}
