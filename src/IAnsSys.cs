/*
 * Abstract contract for the answering system: initialisation by grade, start and continue, answer
 * checking, adding and reading time, and question queries. AddCallback and deleteCallback do
 * nothing by default, so only subclasses that override them, such as AnsSysHandle, deliver
 * AnsStaus events.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.Events;

public abstract class IAnsSys:IData,
	 IAddTimeqdHandle,
	 IAnsRightHandle,
	 IAnsInitHandle,
	 IGetAnsInfo,
	 IAnsStartHandle,
	 IAnsContinueHandle,
	 AnsCallBack
{
	public abstract void AnsInit(int grade = 0, UnityAction<object> call = null);

	public abstract void AnsStart(UnityAction<object> call = null);

	public abstract bool AnsContinue(int coins = 0, UnityAction<object> call = null);

	public abstract void AnsAuto(UnityAction<object> call = null);

	public abstract int GetqdCount(string qname);

	/// <summary>
	/// AnsSysHandle reads the returned code as follows: 1 finishes the question, 2 is a refused or
	/// failed answer, and 0 leads to nothing.
	/// </summary>
	public abstract int AnRight(string _name, UnityAction<object> success = null, UnityAction<object> call = null);

	public abstract void AddTimer(int timer, UnityAction<object> call = null);

	public abstract ArrayList GetQds();

	public abstract int GetTimer();

	public virtual void AddCallback(AnsStaus CallState, UnityAction<object> data)
	{
	}

	public virtual void deleteCallback(AnsStaus CallState, UnityAction<object> data)
	{
	}
}
