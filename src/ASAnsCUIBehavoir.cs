/*
 * Sets a question's progress sprite from its state and hides the link line after the last
 * question.
 */
using UnityEngine;

/// <summary>
/// 题目进度图标：0 未答，1 当前，2 已完成
/// </summary>
public class ASAnsCUIBehavoir : MonoBehaviour
{
    public string[] stateSprites = { "tizu_weida", "tizu_dangqian", "tizu_wancheng" };
    public GameObject line;//通往下一题的连线

    public void SetState(int state)
    {
        // A state outside 0 to 2 indexes past stateSprites and throws.
        GetComponent<UISprite>().spriteName = stateSprites[state];
    }

    public void IsLast(bool isLast)
    {
        if (line != null) line.SetActive(!isLast);
    }
}
