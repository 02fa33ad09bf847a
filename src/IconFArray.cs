/*
 * Schedules when icons are fired during one question. Init reads the question's counts and timing.
 * FasheArray then builds the list of eligible tick numbers and a map that marks which ticks fire
 * answer or prop icons. Update, called every frame, advances one tick per repeat interval and
 * reports the icon kind to the onFashe callback. Eligible ticks missing from the map fire filler
 * icons (kind 2). Init must run before Update so that repeaRate and the schedule are set.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using UnityEngine.Events;
public class IconFArray : IconArrayHandle
{
    protected int pCount;//道具的数量
    protected int ansCount;

    protected int difficulty;
    protected int alltimer;

    /// <summary>
    /// Tick counter advanced by Update and compared against the tick numbers stored in fasheTime
    /// and fasheTimerarry.
    /// </summary>
    protected int fasheindex;
    protected float fashetime;
    protected float repeaRate;//进入发射管道的频率
    /// <summary>
    /// 发射标记，false是答案，true是道具图标，未定义的是普通图标
    /// </summary>
    protected Dictionary<int, bool> fasheTimerarry;
    /// <summary>
    /// Every tick number at which some icon may fire; ticks outside it fire nothing.
    /// </summary>
    protected List<int> fasheTime;
    protected UnityAction<int> onFashe;

    public IconFArray()
    {
        fasheTimerarry = new Dictionary<int, bool>();
        fasheTime = new List<int>();
    }
    public virtual void Init(UnityAction<int> _onFashe,IData id,int pcount)
    {
        onFashe = _onFashe;
        pCount = pcount;
        ansCount = (int)id.GetValue("ansCount");
        difficulty = (int)id.GetValue("difficulty");
        alltimer = (int)id.GetValue("timer");
        // The JSON value arrives boxed as a double, so it is unboxed as double before narrowing to
        // float.
        repeaRate = (float)(double)id.GetValue("repeatRate");
        FasheArray();
    }
    public void Update()
    {
        // fashetime starts at 0, so the first frame already reaches tick 1; afterwards one tick
        // passes per repeaRate seconds.
        fashetime -= Time.deltaTime;
        if (fashetime <= 0)
        {
            fashetime = repeaRate;
            fasheindex++;
            if (!fasheTime.Contains(fasheindex)) return;
            if (fasheTimerarry.ContainsKey(fasheindex)) 
            {
                // Maps the mark to a callback code, false (answer) to 0 and true (prop) to 1;
                // removing the entry makes a marked tick fire its special icon only once.
                int i = fasheTimerarry[fasheindex] ? 1 : 0;
                if (onFashe != null)
                    onFashe(i);
                fasheTimerarry.Remove(fasheindex);
            }
            else //这种情况指定用特殊图标做填充接口
            {
                if (onFashe != null)
                    onFashe(2);
            }
        }
    }
    public void Dispose() 
    {
        onFashe = null;
        fasheTimerarry.Clear();
    }
    protected virtual void FasheArray()
    {
        // Order matters: APFasheArray first marks up to faCount ticks as answers, then PFasheArray
        // flips all but ansIconCount of them to props; fasheindex restarts so ticks count from the
        // new schedule.
        List<int> allarray = AllFasheArray();
        fasheTime = allarray;
        int ansIconCount = Formula.GetAnIconCount(ansCount, difficulty);
        int faCount = ansIconCount + pCount;//这是所有的图标的个数
        APFasheArray(faCount, allarray);
        PFasheArray(ansIconCount);
        
        fasheindex = 0;
    }
    /// <summary>
    /// 能够发射的时间节点
    /// </summary>
    /// <returns></returns>
    protected virtual List<int> AllFasheArray()
    {
        List<int> ans = new List<int>();
        // Example: alltimer 20 and repeaRate 1.5 give count RoundToInt(13.33) = 13; ticks 2 to 6
        // (3.0 to 9.0 seconds) pass the window of 2 seconds to half the time, while tick 1 (1.5 s)
        // is too early and tick 7 (10.5 s) too late.
        int count = Mathf.RoundToInt(alltimer / repeaRate);
        for (int i = 0; i <= count; i++)
        {
            if (i * repeaRate >= 2 && i * repeaRate <= alltimer * 0.5f)
            {
                ans.Add(i);
            }
        }
        return ans;
    }
    /// <summary>
    /// 答案和道具的混合发射
    /// </summary>
    /// <param name="fcount">道具和答案的总个数</param>
    protected void APFasheArray(int fcount, List<int> arraynum)
    {
        int acount = 0;
        int arraycount = arraynum.Count;
        // Because the inner loop keeps marking after a hit, the i = 0 pass (threshold 0) already
        // marks the earliest fcount free ticks, or every tick if there are fewer; with ticks 2..6
        // and fcount 3, ticks 2, 3 and 4 become answers.
        float difftimer = (alltimer * 0.5f - 3) / fcount;
        for (int i = 0; i < Mathf.Min(fcount,arraycount); i++)
        {
            for (int j = 0; j < arraycount; j++)
            {
                int j1 = Mathf.Min(j, arraycount - 1);
                if (!fasheTimerarry.ContainsKey(arraynum[j1]) && arraynum[j1] * repeaRate >= difftimer * i)
                {
                    fasheTimerarry[arraynum[j1]] = false;
                    acount++;
                    if (acount >= fcount)
                    {
                        break;
                    }
                }
            }
            if (acount >= fcount)
            {
                break;
            }
        }
    }
    /// <summary>
    /// 问题发射
    /// </summary>
    /// <param name="qcount"> 问题图标的个数,在APFasheArray后使用</param>
    protected void PFasheArray(int qcount)
    {
        // Picks propIconCount random marked ticks without repeats, since each pick is removed from
        // keys, and turns them into props; the rest stay answers.
        List<int> keys = new List<int>(fasheTimerarry.Keys);
        keys.Sort(delegate(int x, int y)
        {
            return x.CompareTo(y);
        });
        Debug.Log("答案数量：" + qcount + "---道具数量：" + pCount + "---发射间隔：" + repeaRate);
        //得到所有的发射的发射标记数
        int propIconCount = fasheTimerarry.Count - qcount;
        // Zero or less means the map holds no more ticks than answers, so every marked tick stays
        // an answer.
        if (propIconCount <= 0) return;
        for (int i = 0; i < Mathf.Min(fasheTimerarry.Count - qcount,fasheTimerarry.Count); i++)
        {
            // Random.Range with int bounds excludes the upper bound, so j already stays below
            // keys.Count.
            int j = Mathf.Min(UnityEngine.Random.Range(0, keys.Count),keys.Count - 1);
            fasheTimerarry[keys[j]] = true;
            keys.RemoveAt(j);
        }
    }
}
