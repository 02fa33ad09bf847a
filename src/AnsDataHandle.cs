/*
 * Builds questions and counts answers on an AnsData passed in, reading tables through GameFacade
 * rather than injected table objects. SetQuestion draws random questions for a grade and fills
 * answer icons and props for each new one. AnsRight then counts down a question's remaining
 * answers. Dispose empties the four lookup tables but leaves timers and rewards untouched.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnsDataHandle
{
    private AnsData Ansdata;
    public AnsDataHandle(AnsData Ansdata)
    {
        this.Ansdata = Ansdata;
    }

    public void Dispose()
    {
        Ansdata.AllQAnsIcon.Clear();
        Ansdata.QAnsCount.Clear();
        Ansdata.Answers.Clear();
        Ansdata.Props.Clear();

    }

    public virtual object SetQuestion(int grade)
    {
        Debug.Log("题目开始生成");
        Ansdata.AllAnsTimer = 0;
        //设定题目个数
        int QuestionCount = Formula.QuestionRandomNum(grade);

        // i advances only when a question name not already chosen is accepted; a title with no
        // rows at the drawn difficulty is redrawn.
        for (int i = 0; i < QuestionCount;)
        {
            //设定题目难度
            int difficulty = Formula.QuestionDiffiulty(grade);
            //随机一个题目种类
            int TitleIndex = Random.Range(1, 11);

            // The facade returns rows already filtered by title and difficulty.
            object[] tableDatas = GameFacade.Instance.GetQIDiffitulty(TitleIndex, difficulty);
            if (tableDatas.Length == 0)
                continue;
            QuestionsData QI = (QuestionsData)tableDatas[Random.Range(0, tableDatas.Length)];
            #region 填写题目实际图标
            if (!Ansdata.QAnsCount.ContainsKey(QI.Name))
            {
                //加载题目的答案
                SetQuestionIcon(QI);
                //加载题目道具
                SetProps(QI);
                Ansdata.QAnsCount[QI.Name] = QI.ansCount;
                Ansdata.AllAnsTimer += QI.timer;
                i++;
            }
            #endregion
        }
        // Selection reruns when no answer icon resolved; names already in QAnsCount stay there and
        // are skipped.
        if (Ansdata.AllQAnsIcon.Count == 0)
            SetQuestion(grade);
        // Always returns null.
        return null;
    }

    protected virtual void SetQuestionIcon(QuestionsData QI)
    {
        string [] QC = (string[])QI.Anss.ToArray(typeof(string));
        for (int i = 0; i < QC.Length; i++)
        {
            // Icon keys that are not found in IconT are skipped.
            IData iData = (IData)GameFacade.Instance.GETTableData(new string[] { "IconT", QC[i] });
            if (iData == null)
                continue;
            if(!Ansdata.Answers.ContainsKey(QC[i]))
                Ansdata.Answers[QC[i]] = new List<string>();
            if(!Ansdata.Answers[QC[i]].Contains(QI.Name))
                Ansdata.Answers[QC[i]].Add(QI.Name);
            if (!Ansdata.AllQAnsIcon.ContainsKey(QI.Name))
            {
                Ansdata.AllQAnsIcon[QI.Name] = new List<string>();
            }
            Ansdata.AllQAnsIcon[QI.Name].Add(QC[i]);
        }
    }
    protected virtual void SetProps(QuestionsData QI)
    {
        if (!Ansdata.Props.ContainsKey(QI.Name))
        {
            Ansdata.Props[QI.Name] = new List<string>();
        }
        Ansdata.Props[QI.Name].Clear();
        int pCount = Formula.GetPropCount(QI.ansCount);
        for (int i = 0; i < pCount; i++)
        {
            // Random.Range(0, 5) gives 0 to 4. The cap at 3 maps both 3 and 4 to 3, so index 3
            // comes up two times in five.
            int propIndex = Mathf.Min(3, Random.Range(0, 5));
            PropData pdata = (PropData)GameFacade.Instance.GetObjFromIndex("PropT", propIndex);
            Ansdata.Props[QI.Name].Add(pdata.Name);
        }
    }

    public IData nectqd()
    {
        return null;
    }
	public int AnsRight(string _name)
	{
		// Returns 2 for an unknown name, 0 while answers remain and 1 once the count reaches 0;
		// the count never drops below 0. Starting from count 2, the first call leaves 1 and
		// returns 0, the second leaves 0 and returns 1, and later calls keep 0 and return 1.
		int rights = 2;
		if (Ansdata.QAnsCount.ContainsKey (_name)) {
			int count = Ansdata.QAnsCount [_name];
			count = Mathf.Max (0, count - 1);
			Ansdata.QAnsCount [_name] = count;
			rights = 0;
			if (count <= 0)
				rights = 1;
		}
		return rights;
	}
}
