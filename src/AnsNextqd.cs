/*
 * Moves to the next question that still needs answers, loads it as ansData's current question,
 * resets the answer timer from it and reports progress to a callback. Returns true when such a
 * question was found and false once every count is zero.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class AnsNextqd : IAnsHandle,IAnsNextqdHandle {
	
	public bool nectqd(UnityAction<object> data){
		bool gameEnd = false;
		// Takes the first entry with answers left, in the dictionary's enumeration order.
		foreach (string key in ansData.QAnsCount.Keys) {
			string _name = key;
			int _value = ansData.QAnsCount [_name];
			if (_value > 0) {
				ansData.qindex++;
				ansData.nextqd (_name);
				ansData.timer = ansData.qd.timer;
				gameEnd = true;
				// The list holds, in order: total questions, position in the round, content,
				// answers remaining, question audio and normal audio.
				ArrayList info = new ArrayList ();
				info.Add (ansData.QAnsCount.Count);
				info.Add (ansData.qindex);
				info.Add (ansData.qd.Content);
				info.Add (ansData.QAnsCount[ansData.qd.Name]);
                info.Add(ansData.qd.AudioQues);
                info.Add(ansData.qd.AudioNormal);
                if (data != null)
					data (info);
					// The break runs whether or not a callback was given.
					break;
			}
		}
		return gameEnd;
	}
}
