/*
 * Keeps the current question's countdown in the shared AnsData.timer, taking one second off per
 * Update once a second of game time has passed. When the round is won, it fills in the star
 * rating. nextTickTime is when the next second is due, and AnsStart resets it so that time before
 * the start is not counted.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnsUpdateTime : IAnsHandle, IAddTimeqdHandle, IAnsStartHandle, IAnsContinueHandle, IAnsEndHandle
{
	private float nextTickTime = Time.time + 1f;

	public void Dispose()
	{
		this.ansData = null;
	}

	public bool AnsContinue(int coins = 0, UnityAction<object> call = null)
	{
		base.ansData.timer = base.ansData.qd.timer;
		if (call != null)
		{
			call(base.ansData.qd.timer);
		}
		return true;
	}

	public void Update(UnityAction<object> call = null)
	{
		// At most one tick happens per call, so a 2.5 second stall removes 1 second, not 2.
		if (Time.time > this.nextTickTime)
		{
			this.nextTickTime = Time.time + 1f;
			base.ansData.timer--;
			if (call != null)
			{
				call(base.ansData.timer);
			}
		}
	}

	public void AnsEnd(bool iswin, UnityAction<object> call = null)
	{
		object obj = null;
		if (iswin)
		{
			// The ratio totaltime / AllAnsTimer is computed in floats so that the integer fields
			// are not truncated.
			base.ansData.rd.Star = (StarState)Formula.GetStarLevel((float)base.ansData.totaltime / (float)base.ansData.AllAnsTimer);
			base.ansData.rd.Qdcount = base.ansData.QAnsCount.Count;
			obj = base.ansData.rd;
		}
		if (call != null)
		{
			call(obj);
		}
	}

	public void AddTimer(int seconds, UnityAction<object> call = null)
	{
		// A negative value takes time off, and the result is not clamped.
		base.ansData.timer += seconds;
		if (call != null)
		{
			call(base.ansData.timer);
		}
	}

	public int GetTimer()
	{
		return base.ansData.timer;
	}

	public void AnsStart(UnityAction<object> data = null)
	{
		this.nextTickTime = Time.time + 1f;
	}
}
