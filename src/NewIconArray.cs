/*
 * Icon scheduler for the new-user phase. While the counter is below NewUserAnsNum, it uses
 * ansCount directly as the answer-icon count and keeps only the row's IconCount eligible ticks;
 * otherwise it behaves like IconFArray.
 */
using UnityEngine;

using System.Collections.Generic;
using UnityEngine.Events;
public class NewIconArray : IconFArray
{
    int AllIconNum;
    NewUserQIndex nuqi;
    public NewIconArray(NewUserQIndex nuqi) : base() 
    {
        this.nuqi = nuqi;
    }
    public override void Init(UnityAction<int> _onFashe, IData id, int pcount)
    {
        // AllIconNum must be set before base.Init, because base.Init calls FasheArray, which reads
        // it through AllFasheArray.
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
            AllIconNum = (int)id.GetValue("IconCount");
        base.Init(_onFashe, id, pcount);
    }
     protected override void FasheArray()
    {
        List<int> allarray = AllFasheArray();
        fasheTime = allarray;
        // Guided questions skip the difficulty formula and use ansCount as it is.
        int ansIconCount = nuqi.GetQIndex() < nuqi.NewUserAnsNum ? ansCount : Formula.GetAnIconCount(ansCount, difficulty);
        int faCount = ansIconCount + pCount;//这是所有的图标的个数
        APFasheArray(faCount, allarray);
        PFasheArray(ansIconCount);
        
        fasheindex = 0;
    }
    /// <summary>
    /// 能够发射的时间节点
    /// </summary>
    /// <returns></returns>
    protected override List<int> AllFasheArray()
    {
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
            return mAllFaArray();
        return base.AllFasheArray();
    }
    private List<int> mAllFaArray()
    {
        List<int> ans = new List<int>();
        int count = Mathf.RoundToInt(alltimer / repeaRate);
        int iconcount = 0;
        for (int i = 0; i <= count; i++)
        {
            if (i * repeaRate >= 2 && i * repeaRate <= alltimer * 0.5f)
            {
                // Keeps only the first AllIconNum qualifying ticks: with ticks 2..6 qualifying and
                // IconCount 3, ticks 2, 3 and 4 remain.
                if (iconcount < AllIconNum)
                    ans.Add(i);
                iconcount++;
            }
        }
        return ans;
    }
}
