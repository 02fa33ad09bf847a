/*
 * Answer data for the new-user phase. While the NewUserQIndex counter is below NewUserAnsNum,
 * questions and prop lists come from the injected question table instead of the base AnswerData
 * logic; after that, the base behaviour takes over. Setting up a question gathers every table row
 * that shares the current row's QuesttionIndex as one round.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class NUAnsData : AnswerData
{
    BaseTableCtrl btc;
    NewUserQIndex nuqi;
    public NUAnsData(NewUserQIndex nuqi,BaseTableCtrl btc) :base()
    {
        this.btc = btc;
        this.nuqi = nuqi;
    }
    public override void SetQuestion(int grade)
    {
        //获得新手专用的数据QData = question
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
            mSetQuestion();
        else
            base.SetQuestion(grade);
    }
    private void mSetQuestion()
    {
        AllAnsTimer = 0;
        // Max keeps a negative counter from reaching the lookup; if the lookup returns null,
        // nothing is set up and AllAnsTimer stays 0.
        QuesCData qcd = (QuesCData)btc.GetObjFromIndex(Mathf.Max(0,nuqi.GetQIndex()));
        if (qcd == null) return;
        int nquestionIndex = qcd.QuesttionIndex;
        // Scans the whole table so rows of the same group are found wherever they sit, and moves
        // the counter back to the lowest indexed value among them.
        for (int i = 0; i < btc.GetTableCount(); i++)
        {
            QuesCData quesCdnext = (QuesCData)btc.GetObjFromIndex(i);
            if (quesCdnext.QuesttionIndex != nquestionIndex) continue;
            if (quesCdnext.indexed < nuqi.GetQIndex())
                nuqi.SetQIndex(quesCdnext.indexed);
            // A row name already in QAnsCount is skipped, so a row adds its icons, answer count
            // and timer once; rows with timers 30 and 20 give AllAnsTimer 50.
            if (!QAnsCount.ContainsKey(quesCdnext.Name))
            {
                SetIcon(quesCdnext);
                QAnsCount[quesCdnext.Name] = quesCdnext.ansCount;
                AllAnsTimer += quesCdnext.timer;
            }
        }
    }

    protected override void SetPropIcon(QuestionsData QI)
    {
        //获得新手专用的数据QData = question
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
            mSetPropIcon(QI);
        else
            base.SetPropIcon(QI);
    }
    private void mSetPropIcon(QuestionsData _QI)
    {
        QuesCData qci = (QuesCData)_QI;
        // The list is reused and cleared, so a call replaces the question's props instead of
        // adding to them.
        if (!Props.ContainsKey(qci.Name))
            Props[qci.Name] = new List<string>();
        Props[qci.Name].Clear();
        int propcount = qci.propcount;
        for (int i = 0; i < propcount; i++)
        {
            // Random.Range(0, 5) yields 0 to 4 and Min folds 4 into 3, so index 3 comes up 2 times
            // in 5 and indexes 0 to 2 once in 5 each.
            int index = Mathf.Min(3, Random.Range(0, 5));
            PropData prd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", index);
            Props[qci.Name].Add(prd.Name);
        }
    }
}
