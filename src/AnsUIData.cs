/// <summary>
/// Extends AnsUIbaseData with three integer indices for animation and drag positions.
/// </summary>
public class AnsUIData : AnsUIbaseData
{

    public int TranIndex;//动画
    public int PosXIndex;//拖动终点
    public int PosYIndex;//拖动起点

    public AnsUIData()
    {
    }
}
