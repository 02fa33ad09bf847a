/*
 * Scores one tapped icon against the current question. A match counts down the question's
 * remaining answers, adds time and experience to the reward data and reports progress through
 * success. Returns 2 when there is no current question or no match, 0 for a hit with answers left,
 * and 1 when the last answer is found.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class AnsRight : IAnsHandle,IAnsRightHandle {
	public int AnRight(string _name,UnityAction<object> success = null,UnityAction<object> end = null)
	{
		int rights = 2;
		if (ansData.qd != null && ansData.qd.Anss.Contains (_name)) {
			int count = ansData.QAnsCount [ansData.qd.Name];
			count = Mathf.Max (0, count - 1);
			ansData.QAnsCount [ansData.qd.Name] = count;
			rights = 0;
			// Every hit adds the question timer to totaltime, while rd.Timer grows only when the
			// question is completed.
			ansData.totaltime += ansData.timer;
			if (count <= 0)
			{
				rights = 1;
				ansData.rd.Timer += ansData.timer;//计数反馈时间
			}
			if (success != null) {
				var result = new ArrayList ();
				result.Add (ansData.qd.Content);
				result.Add (ansData.GetqdCount (ansData.qd.Name));
				result.Add (ansData.qd.ansCount);
				success (result);
			}
			// Experience per hit: with Empiritical 10, Empirvalue 5 and EmpPercent 0.5, a
			// difficulty-2 question adds (10 + 2*5) * 0.5 = 10.
			ansData.rd.EmpiricalValue += (AnsConfig.ansConfig.Empiritical + ansData.qd.difficulty * 
				AnsConfig.ansConfig.Empirvalue) * AnsConfig.ansConfig.EmpPercent;
		}
		return rights;
	}
}
