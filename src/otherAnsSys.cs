/*
 * Runs one timed answering round. AnsInit has the answer data build the round and moves to the
 * first question with answers left. AnsStart opens answering, and Update counts the question timer
 * down in seconds and drives the icon scheduler. AnsRight scores correct picks and advances
 * questions until none remain, at which point AnsEnd reports the reward. The scheduler calls back
 * into FasheIcon, which picks an answer, prop or filler icon for the UI. The state moves from
 * Waiting to Answering to Finish, and most entry points return early in the wrong state.
 */
using UnityEngine;
using System.Collections;

public class otherAnsSys : BaseAnsSystem
{
    int qindex;//现在是第几个问题
    int pretimer;//操作之前的时间，保存时间
    int alltimer;//做题的全部的时间
    /// <summary>
    /// Sum of the seconds left at every correct pick, compared with AllAnsTimer in AnsEnd to rate
    /// stars.
    /// </summary>
    float totaltime;
    protected XmlQuestionData qd;
    protected IconArrayHandle iahandle;
    /// <summary>
    /// Seconds until the next whole-second tick of timer, drained faster or slower by
    /// ansConfig.Speed.
    /// </summary>
    float tickTimer = 1f;
    public otherAnsSys()
        : base()
    {
        NAME = "otherAnsSys";
        iahandle = new IconFArray();
        state = GameFacade.Instance.gameState;
    }
    public override void Init()
    {
        Debug.Log("题目开始");
    }
    int indexs;//发射的次数

    public override void AnsInit()
    {
        indexs = 0;
        rdata = new RewardData();
        qindex = 0;
        totaltime = 0;
        // Clears the previous answer data and scheduler before SetQuestion fills the new round.
        Dispose();
        Debug.Log("题目生成");
        answerData.SetQuestion(GameFacade.Instance.GetGrade());

        // False means no question has answers left, and the state is then left as it was.
        if (!nextquestion())
        {
            return;
        }
        state.SetState(AnsState.Waiting);
    }
    public override void AnsStart()
    {
        // Answering can only open from Waiting, which AnsInit or a finished manual question sets.
        if (state.GetState() != AnsState.Waiting) return;
        state.SetState(AnsState.Answering);
        GameFacade.Instance.dispatchEvent("IconBtnActive", true);
        GameFacade.Instance.dispatchEvent("UpdateFashePosition", null);
    }
    public override bool AnsRight(string _name, bool isauto = false)
    {
        if(state.GetState() != AnsState.Answering)return false;
        bool isRight = false;
        // A pick is right if it matches any of the question's answer names; coins and experience
        // are granted for every correct pick, and (Empiritical 10 + difficulty 2 × Empirvalue 5) ×
        // EmpPercent 0.5 adds 10 experience.
        if (qd.Anss.Contains(_name))
        {
            GameFacade.Instance.AddCoins((int)(ansConfig.CoinsPercent * Formula.GetRewardCoins(LevelIndex)));
            rdata.EmpiricalValue += (ansConfig.Empiritical + qd.difficulty * ansConfig.Empirvalue) * ansConfig.EmpPercent;
            int retcode = answerData.AnsRight(qd.Name);
            totaltime += timer;
            GameFacade.Instance.dispatchEvent("ShowQuestionInfo", new object[1] {new System.Collections.ArrayList() { qd.Content, answerData.GetqdCount(qd.Name), qd.ansCount } });
            // Only retcode 1 moves to the next question; any other value keeps the current
            // question open.
            if (retcode == 1)//正确
            {
                timerWarn(false);
                rdata.Timer += timer;//计数反馈时间                
                if (!nextquestion(isauto))
                {
                    Debug.Log("胜利了");
                    AnsEnd(true);
                }
                else
                {
                    // A manual finish drops back to Waiting, so the next question needs AnsStart,
                    // while auto answers stay in Answering so the chain can continue.
                    if (!isauto)
                        state.SetState(AnsState.Waiting);
                }
            }
            isRight = true;
        }
        return isRight;
    }
    protected override void AnsEnd(bool isWin)
    {
        // Ends only from Answering, so a second call after Finish does nothing.
        if (state.GetState() != AnsState.Answering) return;
        GameFacade.Instance.dispatchEvent("IconBtnActive", false);
        RewardData data = null;
        if (isWin)
        {
            // Stars come from the ratio of summed remaining seconds to total allotted time, for
            // example 30 / 60 = 0.5; a loss sends null instead of rdata.
            rdata.Star = (StarState)Formula.GetStarLevel(totaltime / answerData.AllAnsTimer);
            rdata.Qdcount = answerData.QAnsCount.Count;
            data = rdata;
        }
        GameFacade.Instance.dispatchEvent("AnsEnd", data);
        state.SetState(AnsState.Finish);

    }
    /// <summary>
    /// 拖动完成后的自动答题
    /// </summary>
    public override void AutoAnswer()
    {
        // The count is read once for the current question, but each AnsRight may finish it and,
        // through nextquestion(isauto: true), auto-answer the following question too, so one call
        // can run through several questions.
        int allcount = (int)answerData.QAnsCount[qd.Name];
        for (int i = 0; i < allcount; i++)
        {
            AnsRight((string)qd.Anss[0], true);
        }
    }
    public override void AnsContinue(int m_timer)
    {
        iahandle.Dispose();
        // A zero or negative m_timer restores the question's full time; otherwise the given
        // seconds are used.
        timer = m_timer <= 0 ? qd.timer : m_timer;
        GameFacade.Instance.dispatchEvent("IconBtnActive", true);
        state.SetState(AnsState.Answering);
        alltimer = answerData.AllAnsTimer;
        pretimer = alltimer;
        iahandle.Dispose();
        iahandle.Init(FasheIcon, qd,answerData.Props[qd.Name].Count);
        timerWarn(false);
    }
    public override void Update()
    {
        if (state.GetState() != AnsState.Answering) return;
        // Speed scales real time: at Speed 2, one game second passes every half real second.
        tickTimer -= Time.deltaTime * ansConfig.Speed;//转换为秒
        if (tickTimer < 0)
        {
            tickTimer = 1;//间隔一秒
            timer--;
            // The warning switches on from 10 down to 2 seconds and off above 10; at 1 or 0 it
            // stays as last set.
            if (timer <= 10 && timer > 1)
            {
                timerWarn(true);
            }
            if (timer > 10)
            {
                timerWarn(false);
            }
            GameFacade.Instance.dispatchEvent("ShowTimeInfo", timer);//题目时间更新
            if (timer <= 0)
            {
                AnsEnd(false);
            }
        }
        iahandle.Update();
    }

    protected override void timerWarn(bool isStart)
    {
        GameFacade.Instance.dispatchEvent("TimeWarn", isStart);
    }

    public override void AddTimer(int m_timer)
    {
        if (state.GetState() != AnsState.Answering) return;
        timer += m_timer;
        GameFacade.Instance.dispatchEvent("ShowTimeInfo", timer);
        if (state.GetState() != AnsState.Answering) return;
        // Only positive additions raise alltimer, with the old total kept in pretimer; negative
        // values still cut the current timer.
        if (m_timer > 0)
        {
            pretimer = alltimer;
            alltimer += m_timer;
        }
    }
    public override void Dispose()
    {
        answerData.Dispose();
        iahandle.Dispose();
    }
    public override string GetCurrentqd()
    {
        return qd.Name;
    }
    /// <summary>
    /// 发射图标的回调
    /// </summary>
    /// <param name="iconType">0答案图标，1道具图标，2其他图表</param>
    void FasheIcon(int iconType)
    {
        IData id =null;
        AnsUIbaseData ansdata;
        if (iconType == 0)
        {
            FasheAns(out id, out ansdata);
        }
        else if (iconType == 1)
        {
            // A prop mark falls back to an answer icon once the question's prop list is used up.
            if (answerData.Props[qd.Name].Count > 0)
                FasheProp(out id, out ansdata);
            else
                FasheAns(out id, out ansdata);
        }
        else 
        {
            FasheNotAP(out id, out ansdata);
        }
        if (id == null)
        {
            Debug.LogError("获取图标出现了错误！");
            return;
        }
        ansdata.Icon = id;
        GameFacade.Instance.dispatchEvent("FasheIcon", ansdata);
    }
    void FasheAns(out IData id,out AnsUIbaseData ansdata)
    {
        ansdata = new AnsUIbaseData();
        ansdata.IsPropIcon = false;
        // Random.Range with int bounds excludes the upper bound, so any answer can be drawn; Anss
        // must not be empty.
        string name = (string)qd.Anss[Random.Range(0, qd.Anss.Count)];
        id = (BaseIconData)GameFacade.Instance.GETTableData("IconT", name);
        indexs++;
        Debug.Log("发射答案！" + indexs);
    }
    void FasheProp(out IData id,out AnsUIbaseData ansdata)
    {
        ansdata = new AnsPropUIData();
        ansdata.IsPropIcon = true;
        int index = Random.Range(0, answerData.Props[qd.Name].Count);
        string name = answerData.Props[qd.Name][index];
        // Removing the drawn name means a prop list of N names fires at most N prop icons.
        answerData.Props[qd.Name].RemoveAt(index);
        id = (PropData)GameFacade.Instance.GETTableData("PropT", name);
    }
    void FasheNotAP(out IData id,out AnsUIbaseData ansdata)
    {
        id = null;
        ansdata = new AnsUIbaseData();
        ansdata.IsPropIcon = false;
        int count = GameFacade.Instance.GetTableCount("IconT");
        // Keeps drawing random icons until one is not an answer to this question, so IconT must
        // hold at least one such icon for the loop to end.
        while (true)
        {
            BaseIconData bicd = (BaseIconData)GameFacade.Instance.GetObjFromIndex("IconT", Random.Range(0, count));
            if (qd == null) { Debug.LogError("qd is NULL"); break; }
            if (!qd.Anss.Contains(bicd.Name))
            {
                id = bicd;
                break;
            }
        }
    }
    /// <summary>
    /// 切换到下一题
    /// </summary>
    protected virtual bool nextquestion(bool isautoans = false)
    {
        bool ans = false;
        // Takes the first question in QAnsCount's enumeration order with a positive remaining
        // count; none left returns false, which AnsRight treats as a win.
        foreach (string key in answerData.QAnsCount.Keys)
        {
            int count = (int)answerData.QAnsCount[key];
            if (count > 0)
            {
                // One-based number of the question shown, sent to the UI.
                qindex++;
                UpdateQD(key);
                UpdateTimer();
                ans = true;
                if (!isautoans)
                {
                    //得到答题信息,传给UI
                    GameFacade.Instance.dispatchEvent("ShowTimeInfo", timer);
                    GameFacade.Instance.dispatchEvent("CurrentQuestionInfo", new object[1] { new System.Collections.ArrayList() {answerData.QAnsCount.Count,
                qindex,qd.Content,answerData.QAnsCount[qd.Name],qd.AudioQues,qd.AudioNormal}});
                }
                iahandle.Dispose();
                // The scheduler is rebuilt per question so its ticks restart with the new
                // question's timing and prop count.
                iahandle.Init(FasheIcon, qd, answerData.Props[qd.Name].Count);
                UpdateOther();
                break;
            }
        }
        // Auto-answering runs after the loop, once qd points at the new question.
        if (ans && isautoans)
            AutoAnswer();
        return ans;
    }
    protected virtual void UpdateQD(string _name)
    {
        //更新qd
        qd = (XmlQuestionData)GameFacade.Instance.GETTableData("QuestionT",_name);
    }
    protected virtual void UpdateOther()
    {
    }
    protected virtual void UpdateTimer()
    {
        // timer is the current question's countdown, while alltimer and pretimer track the whole
        // round's allotted time.
        timer = qd.timer;
        alltimer = answerData.AllAnsTimer;
        pretimer = alltimer;
    }
}
