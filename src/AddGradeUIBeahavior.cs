/*
 * Shows the level-up reward panel. ShowInfo takes an ArrayList whose item 0 is the EmpData row for
 * the new grade and whose remaining items are prop names. It fills in the grade and coin labels
 * and shows up to two prop icons with their counts. The Enter button hands control to
 * GameFacade.AddGrade, and enabling the panel pairs turning all UI colliders off with turning them
 * back on.
 */
using UnityEngine;
using System.Collections;
using System;

public class AddGradeUIBeahavior : MonoBehaviour
{
    public GameObject gradeTxt, coinsTxt,BtnEnter;
    public GameObject PropOne, PropTwo;
    private void Awake()
    {
        BtnEnter.GetComponent<UIButton>().onClick.Add(new EventDelegate(EnterOnClick));
    }
    private void OnEnable()
    {
        // Sends GlobalUIManager two calls through StartIEMethod: the collider-disabling one with
        // argument 0 and the re-enabling one with 3.
        GlobalUIManager.Instance.StartIEMethod(0, GlobalUIManager.Instance.NotActveAllUICollider);
        GlobalUIManager.Instance.StartIEMethod(3, GlobalUIManager.Instance.ActiveAllUICollider);
    }
    public void ShowInfo(System.Object data)
    {
        ArrayList d = (ArrayList)data;
        string firstProp = string.Empty;
        string secondProp = string.Empty;
        int count1 = 0;
        int count2 = 0;
        // Items after index 0 go into two buckets: the first name seen, and every other name, with
        // secondProp set to the first name that differs. For [row, "A", "B", "A", "A"], count1 is
        // 3 and count2 is 1. A list holding only the row leaves both names empty, so both slots
        // are hidden.
        if (d.Count > 1)
        {
            firstProp = (string)d[1];
            for (int i = 1; i < d.Count; i++)
            {
                string prop = (string)d[i];
                Debug.Log(prop);
                if (firstProp == prop)
                {
                    count1++;
                }
                else
                {
                    if (string.IsNullOrEmpty(secondProp))
                    {
                        secondProp = prop;
                    }
                    count2++;
                }
            }
        }
        EmpData expdata = (EmpData)d[0];
        gradeTxt.GetComponent<UILabel>().text = expdata.Grade.ToString();
        coinsTxt.GetComponent<UILabel>().text = "+" + expdata.RewardCoins.ToString();

        UISprite iconSprite1 = PropOne.transform.FindChild("Prop").GetComponent<UISprite>();
        UILabel labelTxt1 = PropOne.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite iconSprite2 = PropTwo.transform.FindChild("Prop").GetComponent<UISprite>();
        UILabel labelTxt2 = PropTwo.transform.FindChild("Label").GetComponent<UILabel>();
        if (!string.IsNullOrEmpty(firstProp))
        {
            // The icon sprite name is built from the prop's SerialNum column in the PropT table,
            // so SerialNum 3 gives daoju_3.
            int sn1 = (int)((IData)GameFacade.Instance.GETTableData(new object[] { "PropT", firstProp })).GetValue("SerialNum", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            iconSprite1.spriteName = "daoju_" + sn1;
            labelTxt1.text = "+" + count1.ToString();
            iconSprite1.enabled = true;
            labelTxt1.enabled = true;
        }
        else
        {
            iconSprite1.enabled = false;
            labelTxt1.enabled = false;
        }
        if (!string.IsNullOrEmpty(secondProp))
        {
            int sn2 = (int)((IData)GameFacade.Instance.GETTableData(new object[] { "PropT", secondProp })).GetValue("SerialNum", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            iconSprite2.spriteName = "daoju_" + sn2;
            labelTxt2.text = "+" + count2.ToString();
            iconSprite2.enabled = true;
            labelTxt2.enabled = true;
        }
        else
        {
            iconSprite2.enabled = false; labelTxt2.enabled = false;
        }
    }
    private void EnterOnClick()
    {
        UnityEngine.Debug.Log("AddGrade");
        GameFacade.Instance.AddGrade();
    }
}
