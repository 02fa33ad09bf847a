/*
 * Shows the failure panel on the Failedqd callback and offers two choices: continue, which pays
 * 100 coins through IAnsContinueHandle, or reset, which sends ID 4100 and starts a new round
 * through IAnsInitHandle. Both handles come from the init arguments, which AnsMgr supplies as
 * itself.
 */
using UnityEngine;
using UnityEngine.Events;
using COD;

public class FailedBhv : BaseBhv
{
    public GameObject continueobj;
    public GameObject resetobj;
    public GameObject Propmt;
    public GameObject mContainer;

    UnityAction ClearICON;
    IAnsInitHandle AIH;
    IAnsContinueHandle ACH;
    protected override void InitSub(params object[] data) {
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i].IsEqualInterface("IAnsInitHandle"))
            {
                AIH = (IAnsInitHandle)data[i];
            }
            if (data[i].IsEqualInterface("IAnsContinueHandle"))
            {
                ACH = (IAnsContinueHandle)data[i];
            }
            if (data[i].IsDelegate(0))
            {
                ClearICON = (UnityAction)data[i];
            }
        }
       
        continueobj.GetComponent<UIButton>().onClick.Add(new EventDelegate(continueans));

        resetobj.GetComponent<UIButton>().onClick.Add(new EventDelegate(resetans));
        CallBehavoirMethod(2100, null, AnsStaus.Failedqd, new UnityAction<object>((object obj) => { UpdateInfo(); }));
    }

    public override void UpdateInfo(params object[] data)
    {
        mContainer.SetActive(true);
    }

    void continueans()
    {
        // AnsMgr only succeeds when the balance is above 100; in that case it spends the coins and
        // continues the round.
        if (ACH.AnsContinue(100))
        {
            mContainer.SetActive(false);
        }
        else {
            // A hidden prompt is shown; if it is already visible, m_Start is called on its UIBase
            // again.
            if (!Propmt.activeInHierarchy)
            {
                Propmt.SetActive(true);
            }
            else
            {
                Propmt.GetComponent<UIBase>().m_Start();
            }
           
        }
    }

    void resetans()
    {
        // ID 4100 is sent before the new round starts.
        CallBehavoirMethod(4100, null);
        AIH.AnsInit(0);
        mContainer.SetActive(false);
    }
}
