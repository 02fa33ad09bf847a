/*
 * Shows the progress counter for the current question: a label, the count still left and the
 * total. It is fed both by the Rightqd callback and by behaviour ID 2700, which AnStBhv sends when
 * a question appears.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

using COD;

public class BarbetteBhv : BaseBhv
{
	public GameObject qcontent;

	public GameObject qleftcount;
    public GameObject qallcount;


    protected override void InitSub(params object[] data)
    {
        ///添加展示问题题目的回掉
        CallBehavoirMethod(2100, null, AnsStaus.Rightqd, new UnityAction<object>((object obj) =>
        {
            UpdateInfo(obj);
        }));
    }
    public override void UpdateInfo(params object[] data)
    {
        // Expects [label, answered, total] and ignores lists of any other length. For ["x", 2, 5]
        // it shows 3 left and /5.
        ArrayList array = (ArrayList)data[0];
        if (array.Count == 3)
        {
            string counttype = (string)array[0];
            string leftcount = ((int)array[2] - (int)array[1]).ToString();
            string allcount = ((int)array[2]).ToString();

            this.qcontent.GetComponent<UILabel>().text = counttype + " ";
            this.qleftcount.GetComponent<UILabel>().text = leftcount + " ";
            this.qallcount.GetComponent<UILabel>().text = "/" + allcount + " ";
        }

    }

    #region  Bhv
    protected override void InitID()
	{
        IDs.Add(2700);


	}

    protected override void CallMethod(short id, BehaviorState BS, params object[] data) {
        object mbd = null;
        switch (id)
        {

            case 2700:
                UpdateInfo(data);
                break;
            default:
                break;
        }
        if (BS != null) BS.BehaviorData = mbd;
    }
    #endregion
}
