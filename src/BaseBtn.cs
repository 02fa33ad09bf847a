/*
 * Button whose InitSub adds the first delegate item in data to this object's UIButton onClick.
 * Later delegates are ignored, and each repeated Init call adds another handler.
 */
using UnityEngine;

public class BaseBtn : BaseBhv
{
    public BaseBtn() { }

    protected override void InitSub(params object[] data)
    {
        for (int i = 0; i < data.Length; i++)
        {
            if (GameTool.IsDelegate(data[i], 0))
            {
                UnityEngine.Events.UnityAction call = (UnityEngine.Events.UnityAction)data[i];
                GetComponent<UIButton>().onClick.Add(new EventDelegate(() => call()));
                break;
            }
        }
    }
}
