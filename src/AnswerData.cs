/*
 * Builds a random question set for a grade and tracks how many answers each question still needs.
 * SetQuestion picks questions through Formula and GameFacade, and SetIcon fills the answer-icon
 * maps and the hint props for each new name. AnsRight then counts answers down, and GetqdCount and
 * GetQds read the results. All maps are keyed by question name; SetQuestion adds to them without
 * clearing, and only Dispose empties them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnswerData
{
    /// <summary>
    /// Question name to icon names of its answers that have an IconT row; its keys are the list
    /// GetQds returns.
    /// </summary>
    protected Dictionary<string, List<string>> AllQAnsIcon;
    /// <summary>
    /// Reverse map from answer icon to the question names that use it, with no repeated names.
    /// </summary>
    protected Dictionary<string, List<string>> Answers;

    public int AllAnsTimer { get; protected set; }
    /// <summary>
    /// Question name to remaining answer count, stored as a boxed int; an entry here stops
    /// SetQuestion from choosing that name again.
    /// </summary>
    public Hashtable QAnsCount { get; protected set; }
    public Dictionary<string, List<string>> Props { get; protected set; }

    public AnswerData()
    {
        AllQAnsIcon = new Dictionary<string, List<string>>();
        QAnsCount = new Hashtable();
        Answers = new Dictionary<string, List<string>>();
        Props = new Dictionary<string, List<string>>();
    }

    public void Dispose()
    {
        AllQAnsIcon.Clear();
        QAnsCount.Clear();
        Answers.Clear();
        Props.Clear();
    }


    public virtual void SetQuestion(int grade)
    {
        Debug.Log("题目开始生成");
        // Only the timer total is reset here; the maps keep earlier entries.
        this.AllAnsTimer = 0;

        int Count = Formula.QuestionRandomNum(grade);
        int i = 0;

        // i grows only when a new name is added; an empty result or an already chosen name retries
        // with a fresh difficulty and title index.
        while (i < Count)
        {
            int diff = Formula.QuestionDiffiulty(grade);
            // The integer Random.Range excludes its upper bound, so the title index is 1 to 10.
            int titleIndex = Random.Range(1, 11);
            var questions = GameFacade.Instance.GetQIDiffitulty(titleIndex, diff);
            if (questions.Length == 0)
            {
                continue;
            }
            QuestionsData QI = (QuestionsData)questions[Random.Range(0,questions.Length)];

            if (!this.QAnsCount.ContainsKey(QI.Name))
            {
                SetIcon(QI);
                i++;
            }


        }

        // If no chosen question yielded an icon, the whole set is rebuilt; earlier names stay in
        // QAnsCount, so the retry picks different ones.
        if (AllQAnsIcon.Count == 0)
        {
            this.SetQuestion(grade);
        }

    }

    protected virtual void SetIcon(QuestionsData QI)
    {
        SetQuesIcon(QI);
        SetPropIcon(QI);
    }

    protected virtual void SetQuesIcon(QuestionsData QI)
    {
        // Example: questions with timers 30 and 45 give AllAnsTimer 75.
        AllAnsTimer = AllAnsTimer + QI.timer;
        // The count comes from ansCount even when some answers are skipped below for lacking an
        // icon.
        this.QAnsCount[QI.Name] = QI.ansCount;

        string[] anss = (string[])QI.Anss.ToArray(typeof(string));
        for (int i = 0; i < anss.Length; i++)
        {
            IData data = (IData)GameFacade.Instance.GETTableData("IconT", anss[i]);
            // Answers with no IconT row appear in neither map.
            if (data == null) continue;
            if (!Answers.ContainsKey(anss[i]))
            {
                Answers[anss[i]] = new List<string>();
            }
            if (!Answers[anss[i]].Contains(QI.Name))
            {
                Answers[anss[i]].Add(QI.Name);
            }

            if (!AllQAnsIcon.ContainsKey(QI.Name))
            {
                AllQAnsIcon[QI.Name] = new List<string>();
            }
            AllQAnsIcon[QI.Name].Add(anss[i]);
        }
    }

    protected virtual void SetPropIcon(QuestionsData QI)
    {
        // An existing list is cleared, so props are regenerated rather than appended.
        if (!Props.ContainsKey(QI.Name))
        {
            Props[QI.Name] = new List<string>();
        }
        else
        {
            Props[QI.Name].Clear();
        }

        int Count = Formula.GetPropCount(QI.ansCount);//提示数量

        for (int i = 0; i < Count; i++)
        {
            // Range(0,5) yields 0 to 4, and Min folds 3 and 4 into 3, so quality 3 has a 2/5
            // chance and 0, 1 and 2 have 1/5 each.
            int quality = Mathf.Min(3, Random.Range(0, 5)); //提示物品的品质

            PropData pd = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", quality);
            Props[QI.Name].Add(pd.Name);
        }
    }

    /// <summary>
    /// Returns 2 for an unknown name, 0 while answers remain and 1 once none remain. Example: count
    /// 2 gives 0, then 1, and it stays 1 because the count is clamped at 0.
    /// </summary>
    public int AnsRight(string _name)
    {
        int state = 2;
        if (this.QAnsCount.ContainsKey(_name))
        {
            int Count = (int)this.QAnsCount[_name];
            Count = Mathf.Max(0, Count - 1);
            this.QAnsCount[_name] = Count;
            state = 0;//答对了の没答完

            if (Count <= 0)
            {
                state = 1;//已答对 就剩准备提交了
            }
        }
        return state;


    }

    /// <summary>
    /// Returns -1 and logs an error when the name is unknown.
    /// </summary>
    public int GetqdCount(string qname)
    {
        int Count = -1;
        if (this.QAnsCount.ContainsKey(qname))
        {
            Count = (int)QAnsCount[qname];
        }
        else
        {
            Debug.LogError("题目不存在！，请重新检查");
        }
        return Count;
    }

    public string[] GetQds()
    {
        // Copies the keys, so callers get a snapshot that later map changes do not alter.
        List<string> Qds = new List<string>(this.AllQAnsIcon.Keys);
        return Qds.ToArray();
    }

}
