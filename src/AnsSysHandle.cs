/*
 * Wraps an AnsSys with game-state checks and an event table, so listeners subscribe to AnsStaus
 * events through AddCallback instead of passing callbacks to each call. Calls check or set the
 * ARGameState answer state, forward to AnsSys, and relay results with RunCallback under the
 * matching AnsStaus. Update must run every frame: while answering, it ticks the timer and launches
 * icons, and once the timer is 0 or less it ends the round as a loss. AnRight moves to the next
 * question or ends the round as a win.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class AnsSysHandle : IAnsSys
{
	private AnsSys ansSys;
	private Callback runCall;
	private ARGameState gstate;

	public AnsSysHandle(IAnsSys anssys, ARGameState gstate)
	{
		// Any IAnsSys other than AnsSys throws InvalidCastException here, since the per-frame and
		// nectqd calls exist only on AnsSys.
		this.ansSys = (AnsSys)anssys;
		this.runCall = new Callback();
		this.gstate = gstate;
	}

	public override void AnsInit(int grade = 0, UnityAction<object> call = null)
	{
		// The caller's callback runs before the first question is loaded. Loading it raises Nextqd
		// and then UpTimeqd with the remaining seconds.
		this.ansSys.AnsInit(grade, delegate(object obj)
		{
			if (call != null)
			{
				call(obj);
			}
			this.ansSys.nectqd(delegate(object data)
			{
				Debug.Log("dadadaadadadadadadaa");
				this.runCall.RunCallback((int)AnsStaus.Nextqd, data);
				this.runCall.RunCallback((int)AnsStaus.UpTimeqd, this.GetTimer());
			});
		});
	}

	public override void AnsStart(UnityAction<object> call = null)
	{
		// The state is set before Startqd fires, so listeners already see Answering.
		this.gstate.SetAnsState(AnsState.Answering);
		this.runCall.RunCallback((int)AnsStaus.Startqd, true);
		this.ansSys.AnsStart(call);
	}

	public override bool AnsContinue(int coins = 0, UnityAction<object> call = null)
	{
		this.gstate.SetAnsState(AnsState.Answering);
		// The continue callback receives the question's full time, relayed as UpTimeqd before
		// Continueqd is raised.
		this.ansSys.AnsContinue(0, delegate(object data)
		{
			this.runCall.RunCallback((int)AnsStaus.UpTimeqd, data);
			if (call != null)
			{
				call(data);
			}
		});
		this.runCall.RunCallback((int)AnsStaus.Continueqd, true);
		return true;
	}

	public override void AnsAuto(UnityAction<object> call = null)
	{
	}

	public override void Update()
	{
		// Waiting and Finish both stop the countdown and icon launches.
		if (this.gstate.GetAnsState() != AnsState.Answering)
		{
			return;
		}
		// A timer of 1 still ticks here. The tick that brings it to 0 is relayed, and a later
		// frame takes the losing branch.
		if (this.GetTimer() > 0)
		{
			this.ansSys.UpdateTimer(delegate(object obj)
			{
				this.runCall.RunCallback((int)AnsStaus.UpTimeqd, obj);
			});
			this.ansSys.FaSheICON(delegate(object obj)
			{
				this.runCall.RunCallback((int)AnsStaus.FaSheICON, obj);
			});
		}
		else
		{
			// Finish is set first so that later frames return early and Failedqd fires only once.
			this.gstate.SetAnsState(AnsState.Finish);
			this.ansSys.AnsEnd(false, delegate
			{
				this.runCall.RunCallback((int)AnsStaus.Failedqd, null);
			});
		}
	}

	public override void AddTimer(int timer, UnityAction<object> call = null)
	{
		this.ansSys.AddTimer(timer, delegate(object data)
		{
			this.runCall.RunCallback((int)AnsStaus.UpTimeqd, data);
			if (call != null)
			{
				call(data);
			}
		});
	}

	public override int GetqdCount(string qname)
	{
		return this.ansSys.GetqdCount(qname);
	}

	public override int AnRight(string _name, UnityAction<object> success = null, UnityAction<object> failed = null)
	{
		// Outside Answering the answer is refused with 2, the same code as case 2, but failed is
		// not called.
		if (this.gstate.GetAnsState() != AnsState.Answering)
		{
			return 2;
		}
		int result = this.ansSys.AnRight(_name, delegate(object obj)
		{
			this.runCall.RunCallback((int)AnsStaus.Rightqd, obj);
			if (success != null)
			{
				success(_name);
			}
		}, null);
		switch (result)
		{
		case 0:
			break;
		case 1:
			// Waiting holds Update still between questions until something, such as AnsStart or
			// AnsContinue, sets Answering again.
			this.gstate.SetAnsState(AnsState.Waiting);
			if (!this.ansSys.nectqd(delegate(object obj)
			{
				this.runCall.RunCallback((int)AnsStaus.Nextqd, obj);
				this.runCall.RunCallback((int)AnsStaus.UpTimeqd, this.GetTimer());
			}))
			{
				// With no further question, the round ends as a win and EndAllqd carries the
				// result record.
				this.ansSys.AnsEnd(true, delegate(object obj)
				{
					this.runCall.RunCallback((int)AnsStaus.EndAllqd, obj);
				});
			}
			else
			{
				this.runCall.RunCallback((int)AnsStaus.Endthisqd, _name);
			}
			break;
		case 2:
			if (failed != null)
			{
				failed(_name);
			}
			break;
		}
		return result;
	}

	public override ArrayList GetQds()
	{
		return this.ansSys.GetQds();
	}

	public override void AddCallback(AnsStaus CallState, UnityAction<object> data)
	{
		this.runCall.AddCallback((int)CallState, data);
	}

	public override void deleteCallback(AnsStaus CallState, UnityAction<object> data)
	{
		this.runCall.deleteCallback((int)CallState, data);
	}

	public override int GetTimer()
	{
		return this.ansSys.GetTimer();
	}
}
