using System.Collections;
using UnityEngine;

public class AnsUIQBehaviorA : UIBase
{
    private GameFacade GSM;
    
    public override void m_Start()
    {
        GSM = GameFacade.Instance;
        GSM.registerEvent("ShowQuestionInfo", ShowQuestionInfos);
    }

    void ShowQuestionInfos(object data)
    {
        Hashtable qhastable = (Hashtable) data;
        if (qhastable == null)
        {
            return;
        }

        if (data != null && qhastable.Count > 0)
        {
            int i = 0;
            foreach (var sysid in qhastable.Keys)
            {
                if (i < QuestionTxts.Length)
                {
                    string name = (string) sysid;
                    string des = name.Substring(1, name.Length - 1);
                    QuestionTxts[i].GetComponent<UILabel>().text = (string) sysid + "X" + ((int) qhastable[sysid]).ToString();
                    i++;
                }
            }

            for (int q = i; q < QuestionTxts.Length; q++)
            {
                QuestionTxts[q].GetComponent<UILabel>().text = string.Empty;
            }
        }
    }

    public GameObject[] QuestionTxts;
}
