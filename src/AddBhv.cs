/*
 * Shows the level-up panel. On behaviour ID 2800 it fills in the new grade, the coin reward and up
 * to two reward item icons with their counts, or hides the panel when no data arrives.
 * AnsMgr.ShowAddGradeUI sends 2800 with the reward list, or with nothing to close the panel. The
 * panel's button sends UserCtrlEnum.AddExp with a value of 0 through CallBehavoirMethod.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

using COD;
using System.Reflection;

public class AddBhv : BaseBhv
{
    public GameObject gradeTxt;
    public GameObject coinsTxt;
    public GameObject BtnEnter;
    public GameObject PropOne;
    public GameObject PropTwo;
    public GameObject mContainer;

    #region 传入参数
    /// <summary>
    /// Holds the last init argument for which IsDelegate(1) returned true; a later match replaces
    /// an earlier one.
    /// </summary>
    UnityAction<object> checkAddGrade = null;

    #endregion

    protected override void InitSub(params object[] data)
    {
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i].IsDelegate(1))
                {
                    checkAddGrade = (UnityAction<object>)data[i];
                }
            }
        }
        ///点击进入
        BtnEnter.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
        {
            Debug.Log("AddGrade");
            // Sends AddExp with 0 as its payload and no BehaviorState, so no result is read back.
            CallBehavoirMethod((short)UserCtrlEnum.AddExp, null, 0);
        }));
    }

    public override void UpdateInfo(params object[] data)
    {
        // AnsMgr.ShowAddGradeUI sends 2800 with no arguments to close the panel, and that arrives
        // here as an empty array.
        if (data == null || data.Length == 0)
        {
            mContainer.SetActive(false);
            return;
        }
        mContainer.SetActive(true);

        // Layout of the list: index 0 is the EmpData holding the grade and coins, and every later
        // index is an IData reward item that counts as one unit.
        ArrayList rewardarray = (ArrayList)data[0];
        IData firstProp = null;
        IData secondProp = null;
        int count1 = 0;
        int count2 = 0;

        // Items are grouped by reference. count1 counts entries that are the same object as index
        // 1, and count2 counts all the others, with secondProp being the first of them. For [emp,
        // A, A, B] this shows +2 for A and +1 for B; a third distinct item C would be added to B's
        // count.
        if (rewardarray.Count > 1)
        {
            firstProp = (IData)rewardarray[1];
            for (int i = 1; i < rewardarray.Count; i++)
            {
                IData prop = (IData)rewardarray[i];
                Debug.Log(prop);
                if (firstProp == prop)
                {
                    count1++;
                }
                else
                {
                    if (secondProp == null)
                    {
                        secondProp = prop;
                    }
                    count2++;
                }
            }
        }

        EmpData empdata = (EmpData)rewardarray[0];
        gradeTxt.GetComponent<UILabel>().text = empdata.Grade.ToString();
        coinsTxt.GetComponent<UILabel>().text = "+" + empdata.RewardCoins.ToString();

        UISprite p1 = PropOne.transform.FindChild("Prop").GetComponent<UISprite>();
        UILabel p1count = PropOne.transform.FindChild("Label").GetComponent<UILabel>();
        UISprite p2 = PropTwo.transform.FindChild("Prop").GetComponent<UISprite>();
        UILabel p2count = PropTwo.transform.FindChild("Label").GetComponent<UILabel>();
        if (firstProp != null)
        {
            // SerialNum is read by reflection from a public instance member, ignoring case, and
            // selects the sprite daoju_<SerialNum>.
            int sn = (int)firstProp.GetValue("SerialNum", BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            p1.spriteName = "daoju_" + sn.ToString();
            p1count.text = "+" + count1.ToString();
            p1.enabled = true;
            p1count.enabled = true;
        }
        else
        {
            // The slot's sprite and label are disabled rather than cleared, so a list with one
            // item or none leaves the unused slot invisible.
            p1.enabled = false;
            p1count.enabled = false;
        }
        if (secondProp != null)
        {
            int sn = (int)secondProp.GetValue("SerialNum", BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            p2.spriteName = "daoju_" + sn.ToString();
            p2count.text = "+" + count2.ToString();
            p2.enabled = true;
            p2count.enabled = true;
        }
        else
        {
            p2.enabled = false;
            p2count.enabled = false;
        }

    }

    #region  behaviour
    protected override void InitID()
    {
        // 2800 is the only ID this behaviour answers.
        IDs.Add(2800);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object mbd = null;
        switch (id)
        {
            case 2800:
                UpdateInfo(data);
                break;
            default:
                break;
        }
        // mbd is never assigned, so a caller that passes a BehaviorState gets null back.
        if (BS != null) BS.BehaviorData = mbd;
    }
    #endregion

}
