/*
 * Builds a round of questions for a given grade and fills the shared ansData tables that the
 * answer handlers read later. AnsInit clears those tables and calls SetQuestion, which picks
 * random questions from the question table and calls SetQuestionIcon and SetProps for each new
 * one. AnsInit then resets the question index and hands the icon map to the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

public class  AnInit:IAnsHandle,IAnsInitHandle,IGetAnsInfo
{
	private IGetTableITemFromKey IconT;
	private IGetTableITemFromAttr QuesT;
	private IGetTableITemFromKey PropT;

	public AnInit(IGetTableITemFromKey IconT, IGetTableITemFromAttr QuesT, IGetTableITemFromKey Ques, IGetTableITemFromKey PropT) {
		this.IconT = IconT;
		this.QuesT = QuesT;
		this.PropT = PropT;
		ansData = new AnsData (Ques);
	}

	/// <summary>
	/// Keeps drawing until QuestionCount distinct question names are accepted. The counter advances
	/// only for a name not yet in QAnsCount, and a random title with no row at the drawn difficulty
	/// is simply redrawn.
	/// </summary>
	protected virtual void SetQuestion(int grade){
		Debug.Log("题目开始生成");
		ansData.AllAnsTimer = 0;
		//设定题目个数
		int QuestionCount = Formula.QuestionRandomNum(grade);

		for (int i = 0; i < QuestionCount; )
		{
			//设定题目难度
			int difficulty = Formula.QuestionDiffiulty(grade);
			//随机一个题目种类
			int TitleIndex = UnityEngine.Random.Range(1, 11) ;

			object [] tableDatas = QuesT.GETTableDatas("TitleIndex", TitleIndex);
			List<object> datasPar = new List<object> (tableDatas);
			// Keeps only the rows whose difficulty equals the drawn one.
			datasPar.RemoveAll (delegate(object obj) {
				QuestionsData dq = (QuestionsData)obj;
				if(dq.difficulty == difficulty)
					return false;
				return true;
			});

			object[] tableDatas_new = datasPar.ToArray ();
			if(tableDatas_new.Length == 0)
				continue;
			QuestionsData QI = (QuestionsData)tableDatas_new[UnityEngine.Random.Range(0, tableDatas_new.Length)];
			#region 填写题目实际图标
			if (!ansData.QAnsCount.ContainsKey(QI.Name))
			{
				//加载题目的答案
				SetQuestionIcon(QI);
				//加载题目道具
				SetProps(QI);
				ansData.QAnsCount[QI.Name] = QI.ansCount;
				ansData.AllAnsTimer += QI.timer;
				i++;
				#endregion
			}
		}
	
		// If none of the accepted questions produced an answer icon, selection runs again.
		// AllAnsTimer restarts at zero, but names already in QAnsCount stay there and are skipped.
		if (ansData.AllQAnsIcon.Count == 0)
			SetQuestion(grade);
	}

	protected virtual void SetQuestionIcon(QuestionsData QI)
	{
		// The cast throws if Anss holds anything other than strings.
		string [] QC = (string[])QI.Anss.ToArray(typeof(string));
		for (int i = 0; i < QC.Length; i++){
			IData iData = (IData)IconT.GetObjFromKey (QC[i]);
			if (iData == null) {
				continue;
			}
			// Answers is the reverse index from an icon key to every question that uses it, and
			// AllQAnsIcon maps each question to its icons. Icon keys missing from the icon table
			// enter neither map.
			if (!ansData.Answers.ContainsKey (QC [i]))
				ansData.Answers [QC [i]] = new List<string> ();
			if (!ansData.Answers [QC [i]].Contains (QI.Name))
				ansData.Answers [QC [i]].Add (QI.Name);
			if (!ansData.AllQAnsIcon.ContainsKey (QI.Name)) {
				ansData.AllQAnsIcon [QI.Name] = new List<string> ();
			}
			ansData.AllQAnsIcon [QI.Name].Add (QC [i]);
		}
	}

	protected virtual void SetProps(QuestionsData QI)
	{
		if(!ansData.Props.ContainsKey(QI.Name)){
			ansData.Props[QI.Name] = new List<string>();
		}
		// Clearing first makes a repeat call for the same question replace its props rather than
		// append to them.
		ansData.Props[QI.Name].Clear();
		int pCount = Formula.GetPropCount(QI.ansCount);
		for(int i=0;i<pCount;i++){
			// Range(0, n-1) yields 0 to n-2, which is then capped at 3. With 6 rows, the draws
			// 0..4 become 0, 1, 2, 3, 3.
			int propIndex = Mathf.Min(3,UnityEngine.Random.Range(0,PropT.GetTableCount()-1));
			PropData pdata = (PropData)((IGetTableITemFromIndex)PropT).GetObjFromIndex(propIndex);
			if (pdata == null)
				continue;
			ansData.Props[QI.Name].Add(pdata.Name);
		}
	}


	public void AnsInit(int grade = 0,UnityEngine.Events.UnityAction<object> data = null){

		ansData.AllQAnsIcon.Clear();
		ansData.QAnsCount.Clear();
		ansData.Answers.Clear();
		ansData.Props.Clear ();
		ansData.rd = new RewardData ();
		ansData.totaltime = 0;
		SetQuestion(grade);
		// qindex restarts at 0 after generation, and the callback receives the question-to-icons
		// map.
		ansData.qindex = 0;
		if (data != null)
			data(ansData.AllQAnsIcon);
	}
	public ArrayList GetQds(){
		return ansData.GetQds ();
	}

	public int GetqdCount(string qname){
		return ansData.GetqdCount (qname);
	}

}
