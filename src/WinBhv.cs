/*
 * Shows the win screen once all questions are answered. The EndAllqd callback hands it a
 * RewardData, and it displays the time used, the experience gained, up to three stars and one
 * completed icon per question. The next button plays the experience effect and, after a fixed 3.4
 * second wait, sends the experience through UserCtrlEnum.AddExp and hides the panel. EMPValue
 * carries the experience from the display step to that award.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using COD;

public class WinBhv : BaseBhv
{

    public GameObject mContainer;
    public GameObject nextbtn;
    public GameObject timertxt;
    public GameObject EMPReward;
    public GameObject qindex;
    /// <summary>
    /// Each entry's first child is the star image that gets scaled and tweened, while the entry
    /// itself holds the UIToggle.
    /// </summary>
    public GameObject[] StarReward;

    GameObject eff_tizuwancheng;

    /// <summary>
    /// Experience shown on the screen; nextquestion awards it and then resets it to zero.
    /// </summary>
    float EMPValue = 0;

    #region 传入参数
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

        CallBehavoirMethod(2100, null, AnsStaus.EndAllqd, new UnityAction<object>((object obj) => { UpdateInfo(obj); }));
    }



    protected override void Awake()
    {
        base.Awake();
        nextbtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(nextquestions));
        // Looked up once by path under this object, so the effect must exist at
        // mContainer/eff_tizuwancheng.
        eff_tizuwancheng = GameUtility.FindDeepChild(gameObject, "mContainer/eff_tizuwancheng").gameObject;
        SetStarZero();
       
    }

    /// <summary>
    /// 星星动画
    /// </summary>
    void StarAnimation()
    {
        for (int i = 0; i < StarReward.Length; i++)
        {
            // ResetToBeginning comes before PlayForward so each win replays the scale-in from the
            // start.
            StarReward[i].transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
            StarReward[i].transform.GetChild(0).GetComponent<TweenScale>().PlayForward();
        }
    }
  void  SetStarZero()
    {
        for (int i = 0; i < StarReward.Length; i++)
        {
            // Zero scale hides the stars until StarAnimation tweens them in.
            StarReward[i].transform.GetChild(0).localScale = Vector3.zero;
        }
    }
    public override void UpdateInfo(params object[] data)
    {
        mContainer.SetActive(true);

        nextbtn.GetComponent<BoxCollider>().enabled=true;
        // The container's animator is held at speed 0 while the screen waits, and the next button
        // sets it back to 1.
        mContainer.GetComponentInChildren<Animator>().speed=0;
        StarAnimation();
        eff_tizuwancheng.SetActive(true);
        RewardData reward = (RewardData)data[0];
        // RewardData fields are cast to ints for display; the star count is the int value of
        // StarState.
        float emprw = (float)reward.EmpiricalValue;
        StarState stare = reward.Star;
        int timer = reward.Timer;
        ShowWinInfo((int)emprw, (int)stare, timer,reward.Qdcount);
    }
    void ShowWinInfo(int emp, int star, int _time,int _count)
    {
        int min = _time / 60;
        // Minutes and seconds are padded to two digits, so 75 seconds shows 01:15 and 9 seconds
        // shows 00:09.
        int sec = min == 0 ? _time : _time % 60;
        string minText = min >= 10 ? min + "" : "0" + min;
        string secText = sec >= 10 ? sec + "" : "0" + sec;
        timertxt.GetComponent<UILabel>().text = "使用时间：" + minText + ":" + secText;
        EMPReward.GetComponent<UILabel>().text = "经验值+" + emp + "点";
        // Across three positions, the first star-count toggles are set on and the rest off;
        // nothing changes when the star count is larger than the number of star objects.
        if (star <= StarReward.Length)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < star)
                {
                    StarReward[i].GetComponent<UIToggle>().value = true;
                }
                else
                {
                    StarReward[i].GetComponent<UIToggle>().value = false;
                }
            }
        }
        EMPValue = emp;
        // Every question is shown as done (state 2), and the last shown icon is marked last; icons
        // beyond the question count are hidden.
        for (int i = 0; i < qindex.transform.childCount; i++)
        {
            GameObject qicon = qindex.transform.GetChild(i).gameObject;
            if (i < _count)
            {
                qicon.SetActive(true);
                ASAnsCUIBehavoir icon = qicon.GetComponent<ASAnsCUIBehavoir>();
                icon.SetState(2);
                if (i == _count - 1)
                {
                    icon.IsLast(true);
                }
                else
                {
                    icon.IsLast(false);
                }
            }
            else
            {
                qicon.SetActive(false);
            }
        }
        qindex.GetComponent<UIGrid>().Reposition();
        
    }
    void nextquestions()
    {
        eff_tizuwancheng.SetActive(false);
        // The collider is turned off so the button cannot start a second award during the wait.
        nextbtn.GetComponent<BoxCollider>().enabled=false;
        mContainer.GetComponentInChildren<Animator>().speed=1;
        mContainer.transform.FindChild("eff_jingyan").gameObject.SetActive(true);
        StartCoroutine(nextquestion());
    }

    IEnumerator nextquestion()
    {
        // The 3.4 second wait lets the experience effect run before the award and reset.
        yield return new WaitForSeconds(3.4f);
        SetStarZero();
        mContainer.transform.FindChild("eff_jingyan").gameObject.SetActive(false);
        CallBehavoirMethod((short)UserCtrlEnum.AddExp, null, (int)EMPValue);
        EMPValue = 0;
        mContainer.SetActive(false);
    }
}
