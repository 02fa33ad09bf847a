using UnityEngine;

public class UCoinsBhv : BaseBhv
{
    UILabel uname;
    public UCoinsBhv() { }

    protected override void InitSub(params object[] data)
    {
        uname = GetComponent<UILabel>();
    }

    public override void UpdateInfo(params object[] data)
    {
        uname.text = (string)data[0];
    }
}
