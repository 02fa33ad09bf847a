using UnityEngine;

public interface IAnsFactory
{
    /// <summary>
    /// 回收一个方块
    /// </summary>
    void ResCube(GameObject go);
}
