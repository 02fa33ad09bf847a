/*
 * Schedules when answer, prop and filler icons launch during one question. Init reads ansCount,
 * difficulty, timer and repeatRate from the question and builds fasheTimerarry, a map from beat
 * index to a flag: false for an answer beat and true for a prop beat, with beats every repeatRate
 * seconds. Update advances one beat per repeatRate seconds and calls onFashe with 0 or 1 for
 * mapped beats, removing them, or with 2 for any other beat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
 

public class IconsArray 
{
    private int pCount;
    private int ansCount;
    private int difficulty;
    private int alltimer;
    private int fasheindex;
    private float fashetime;
    private float repeaRate;
    private Dictionary<int, bool> fasheTimerarry;
    private UnityAction<int, UnityAction<object>> onFashe;

    public IconsArray()
	{ 
        fasheTimerarry = new Dictionary<int, bool>(); 
    } 

    public void Init(UnityAction<int,UnityAction<object>> _onFashe, IData id,int pcount)
	{
        this.onFashe = _onFashe;
        pCount = pcount;
        // Each unboxing cast needs the exact boxed type, int for the first three values and double
        // for repeatRate. Anything else throws InvalidCastException.
        ansCount = (int)id.GetValue("ansCount"); 
        difficulty = (int)id.GetValue("difficulty");
        alltimer = (int)id.GetValue("timer");
        repeaRate = (float)(double)id.GetValue("repeatRate");
        FasheArray();
    }

    public void Update(UnityAction<object> call = null)
    {
        // fashetime starts at 0, so the first Update normally fires beat 0 at once.
        if (fashetime < Time.time)
        {
            fashetime = Time.time + repeaRate;
            if (fasheTimerarry.ContainsKey(fasheindex))
            {
                var ctype = fasheTimerarry[fasheindex] ? 1 : 0;
                if (onFashe != null)
                {
                    onFashe(ctype, call);
                } 
                fasheTimerarry.Remove(fasheindex);
            }
            else
            {
                if (onFashe != null)
                {
                    onFashe(2, call);
                }
            }
            fasheindex++;
        }
    }

    public void Dispose()
    {
        this.onFashe = null; 
        fasheTimerarry.Clear();
    }

    private void FasheArray()
    {
        // Worked example: with timer 20 and rate 1, the candidates are beats 2 to 10. If anscount
        // is 3 and pCount is 1, beats 2 to 5 are marked, and then one of them at random becomes a
        // prop beat.
        var arraynum = AllFasheArray();
        var anscount = Formula.GetAnIconCount(ansCount, difficulty);
        var qcount = anscount + pCount;

        APFasheArray(qcount, arraynum);
        PFasheArray(anscount);

        fasheindex = 0;
    }

    private List<int > AllFasheArray()
    {
        var temp = new List<int>();
        var count = Mathf.RoundToInt(alltimer / repeaRate); 
        for (int i = 0; i <= count; i++)
        {  
            // Only beats from 2 seconds up to half the question time are candidates, so later
            // beats always launch filler.
            if (i * repeaRate >= 2&&(i * repeaRate <= (alltimer*0.5f)))
            {
                temp.Add(i);
            }
        }
        return temp; 
    }

    private void APFasheArray(int fcount,List<int> arraynum)
    {
        int result = 0;
        int len = arraynum.Count;
        var averageTime = (alltimer*0.5f - 3) / fcount;
        // With i equal to 0 the time threshold is 0, so the first pass already marks the earliest
        // unused candidates in order until fcount are marked or the candidates run out.
        for (int i = 0; i < Mathf.Min(fcount,len); i++)
        {
            for (int j = 0; j < len; j++)
            {
                int f = Mathf.Min(j, len - 1);
                if (!fasheTimerarry.ContainsKey(arraynum[f])&&(arraynum[f] * repeaRate >= averageTime*i))
                {
                    fasheTimerarry[arraynum[f]] = false;
                    result++;
                    if (result >= fcount)
                        break;
                }
                else
                {
                    continue;
                }
            }
            if (result >= fcount)
                break;
        }  
    }

    private void PFasheArray(int qcount)
    {
        var keys = new List<int>(fasheTimerarry.Keys);
        keys.Sort((x, y) => { return x.CompareTo(y); });
        Debug.Log("答案数量："+qcount+"---道具数量："+pCount+"---发射间隔："+repeaRate);
        // This returns when no more beats are marked than answers. For example, 3 candidates with
        // 3 answers and 1 prop give no prop beat, so props are the first to be dropped when beats
        // are short.
        if (fasheTimerarry.Count-qcount <= 0)
            return;
        for (int i = 0; i < Mathf.Min(fasheTimerarry.Count-qcount, fasheTimerarry.Count); i++)
        {
            // Removing each picked key keeps the prop beats distinct.
            var index  = Mathf.Min(UnityEngine.Random.Range(0, keys.Count), keys.Count-1);
            fasheTimerarry[keys[index]] = true;
            keys.RemoveAt(index);
        }
    }

}
