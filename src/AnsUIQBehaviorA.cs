/*
 * Updates the question labels on "ShowQuestionInfo". A 3-item ArrayList {text, remaining, total}
 * writes text and done/total to the first label; for example, ("Q", 2, 5) shows "Q 3/5". A
 * Hashtable fills the labels with "keyXcount" in key enumeration order and clears the unused
 * labels.
 */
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
        ArrayList progress = data as ArrayList;
        if (progress != null && progress.Count == 3 && QuestionTxts.Length > 0)
        {
            //题目进度 {题目, 剩余数量, 总数量}
            QuestionTxts[0].GetComponent<UILabel>().text = progress[0] + " " + ((int) progress[2] - (int) progress[1]) + "/" + progress[2];
            return;
        }
        // Data that is not a 3-item ArrayList is treated as a Hashtable; a null Hashtable leaves
        // the labels unchanged.
        Hashtable qhashtable = (Hashtable) data;
        if (qhashtable == null)
        {
            return;
        }

        if (data != null && qhashtable.Count > 0)
        {
            int i = 0;
            foreach (var sysid in qhashtable.Keys)
            {
                if (i < QuestionTxts.Length)
                {
                    string name = (string) sysid;
                    string des = name.Substring(1, name.Length - 1);
                    QuestionTxts[i].GetComponent<UILabel>().text = (string) sysid + "X" + ((int) qhashtable[sysid]).ToString();
                    i++;
                }
            }

            // Labels beyond the number of keys are cleared so values from an earlier question
            // don't remain.
            for (int q = i; q < QuestionTxts.Length; q++)
            {
                QuestionTxts[q].GetComponent<UILabel>().text = string.Empty;
            }
        }
    }

    public GameObject[] QuestionTxts;
}
