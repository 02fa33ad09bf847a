/*
 * Answer system for the new-user phase. It swaps in the guided icon scheduler and answer data.
 * While the shared counter is below NewUserAnsNum, it reads questions from the injected table and
 * advances the counter as questions change.
 */
using UnityEngine;

public class NewUserSys : otherAnsSys 
{
    BaseTableCtrl btc;
	NewUserQIndex nuqi;
    public NewUserSys(NewUserQIndex nuqi,BaseTableCtrl btc)
    {
        this.nuqi = nuqi;
        this.btc = btc;
        // This body runs after the otherAnsSys constructor, so it replaces the IconFArray created
        // there.
        iahandle = new NewIconArray(nuqi);
        answerData = new NUAnsData(nuqi, btc);
    }
    protected override void UpdateQD(string _name)
    {
        //更新qd
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
        {
            qd = (QuesCData)btc.GetSingleObj(_name);
            QuesCData qcd = (QuesCData)qd;
            // A guided question also sets the global icon flight time from its row.
            GameFacade.Instance.IconFlyTimer = qcd.IconFlyTime;
        }
        else
            base.UpdateQD(_name);
    }
    /// <summary>
    /// Makes the first nextquestion after AnsInit skip the increment, so only moves to a later
    /// question advance the counter.
    /// </summary>
    bool IsInitFirst = false;
    protected override bool nextquestion(bool isautoans = false)
    {
        bool ans = base.nextquestion(isautoans);
        if (IsInitFirst && nuqi.GetQIndex() < nuqi.NewUserAnsNum)
        {
            nuqi.SetQIndex(nuqi.GetQIndex() + 1);
        }
        IsInitFirst = true;
        return ans;
    }
    public override void AnsInit()
    {
        if (nuqi.GetQIndex() < nuqi.NewUserAnsNum)
            GameFacade.Instance.dispatchEvent("ISACTIVEZHUNXINGANIM", true);
        else
            GameFacade.Instance.dispatchEvent("ISACTIVEZHUNXINGANIM", false);
        IsInitFirst = false;
        base.AnsInit();
    }
}
