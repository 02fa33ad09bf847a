/*
 * Holds the state of one answer round, shared by the question builder and the answer handlers:
 * remaining answers per question, icon maps, props, timers, rewards and the current question.
 * nextqd loads the current question from the table by name, and the getters read the counts and
 * the question list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnsData
{
	public int timer;
	public int totaltime;
	public int qindex;
	public QuestionsData qd{
		get;
		private set;
	}

	public int AllAnsTimer{
		get;
		set;
	}

	public Dictionary<string,int> QAnsCount{
		get;
		set;
	}

	public Dictionary<string,List<string>> AllQAnsIcon;

	public Dictionary<string,List<string>> Answers;

	public Dictionary<string, List<string>> Props { get; protected set; }

	public IGetTableITemFromKey tableSystem
	{
		get;
		private set;
	}

	public RewardData rd;

	public AnsData(IGetTableITemFromKey tableSystem){
		this.tableSystem = tableSystem;
		qindex = 0;
		AllQAnsIcon = new Dictionary<string, List<string> >();
		QAnsCount = new Dictionary<string, int>();
		Answers = new Dictionary<string, List<string>> ();
		Props = new Dictionary<string, List<string>>();
		rd = new RewardData ();
	}



	public void nextqd(string _name){
		// Replaces the current question; the table object must be an XmlQuestionData or the cast
		// throws.
		qd = (XmlQuestionData)tableSystem.GetObjFromKey (_name);
	}

	public int GetqdCount(string qname){
		// Returns -1 and logs an error for a name that is not in the round.
		int amount = -1;
		if (QAnsCount.ContainsKey (qname))
			amount = QAnsCount [qname];
		else
			Debug.LogError ("题目不存在！，请重新检查");
		return amount;
	}

	public ArrayList GetQds(){
		// The keys are copied into a new list before wrapping, so the returned ArrayList does not
		// follow later changes to AllQAnsIcon.
		List<string> Qslist = new List<string>(AllQAnsIcon.Keys);
		ArrayList Qslists = ArrayList.Adapter (Qslist);
		return Qslists;
	}
	
}
