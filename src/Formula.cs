/*
 * Static game formulas that turn question count, difficulty and player grade into icon counts,
 * coin rewards, star ratings and penalty intervals. Most are a linear sum that is then floored or
 * truncated, and some mix in a UnityEngine.Random draw. RegistorCom collects components of one
 * type from a transform's whole subtree.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class Formula
{
	/// <param name="anscount">题目数量</param>
    /// <param name="diffy">题目难度</param>
    /// <returns></returns>
    public static int GetAnIconCount(int anscount, int diffy)
    {
        // Each difficulty step takes 0.4 off before flooring: 3 questions at difficulty 3 give
        // floor(3.8) = 3, and at difficulty 5 give exactly 3.
        return Mathf.FloorToInt(anscount + 2 - diffy * 0.4f);
    }

    /// <summary>
    /// 根据当前段位获得 回答正确一道题的基础金币
    /// </summary>
    /// <param name="level">当前段位</param>
    public static int GetRewardCoins(int level)
    {
        // The expression reduces to level, so the base coins equal the level number.
        return level + 1 - 1;
    }

    /// <summary>
    /// 奖励道具数量
    /// </summary>
    /// <param name="nqc">随机问题数量baseNumber</param>
    /// <returns></returns>
    public static int GetPropCount(int nqc)
    {
        return Mathf.FloorToInt(nqc / 5f);
    }

    /// <summary>
    /// 得到问题难度 1-5
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public static int QuestionDiffiulty(int grade)
    {
        int difficulty = 0;
        // The float Random.Range includes 1, so at grade 0 the result spans 1 to 3. Grade 50 with
        // a draw of 0.5 gives (0.2 + 0.3) * 5 + 1 = 3.5, which the cast turns into 3.
        difficulty = (int)((UnityEngine.Random.Range(0f, 1f) * 4 / 10 + grade * 6f / 1000f) * 5 + 1);
        return difficulty;
    }

    /// <summary>
    /// 得到问题数量3-6
    /// </summary>
    public static int QuestionRandomNum(int grade)
    {
        // Grade 100 with a draw of 0.5 gives 1.5 + 2 + 1 = 4.5, truncated to 4.
        float qum = UnityEngine.Random.Range(0f, 1f) * 3 + (float)grade / 50f + 1;
        return (int)qum;
    }

    /// <summary>
    /// 得到屏幕答案数量
    /// </summary>
    /// <param name="qansNum">问题数量</param>
    /// <param name="difficulty">问题难度</param>
    public static int QuesttionAnsIcons(int qansNum, int difficulty)
    {
        // For example, 4 questions at difficulty 3 give 8 - 2.4 = 5.6, truncated to 5.
        return (int)(qansNum + 4 - ((float)difficulty * 0.8f));
    }

    public static int GetStarLevel(float _percent)
    {
        // Stars rise with _percent: 0.1 gives 1 star, 0.3 gives 2, and 0.5 or more gives 3.
        float fp = 1f - _percent;
        if (fp >= 0.8f)
        {
            return 1;
        }
        else if (fp >= 0.6f)
        {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// 答错一道题的惩罚间隔
    /// </summary>
    /// <param name="difficulty"></param>
    /// <returns></returns>
    public static float GetrepeaRate(int difficulty)
    {
        float CallBackIntence = 1.5f;//回调间隔

        // Difficulties 1 to 5 map from 1.2 down to 0.8 in steps of 0.1; any other value keeps 1.5.
        switch (difficulty)
        {
            case 1:
                CallBackIntence = 1.2f;
                break;
            case 2:
                CallBackIntence = 1.1f;
                break;
            case 3:
                CallBackIntence = 1.0f;
                break;
            case 4:
                CallBackIntence = 0.9f;
                break;
            case 5:
                CallBackIntence = 0.8f;
                break;
        }
        return CallBackIntence;
    }


    /// <summary>
    /// 通过父遍历注册所有子组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Coms">保存组件数据</param>
    /// <param name="Trans">组件所在的节点</param>
    public static void RegistorCom<T>(ref List<T> Coms, Transform Trans, UnityEngine.Events.UnityAction<object> call = null) where T : Component
    {
        // Walks all descendants depth-first, visiting a child before its children, but does not
        // check Trans itself. Coms must already exist, duplicates are skipped, and the callback
        // fires only for newly added components.
        for (int i = 0; i < Trans.childCount; ++i)
        {
            T com = Trans.GetChild(i).GetComponent<T>();
            if (com != null && !Coms.Contains(com))
            {
                Coms.Add(com);
                if (call != null)
                {
                    call(com);
                }
            }
            RegistorCom<T>(ref Coms, Trans.GetChild(i), call);
        }
    }
}
