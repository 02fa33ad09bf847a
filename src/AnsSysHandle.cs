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
		this.ansSys = (AnsSys)anssys;
		this.runCall = new Callback();
		this.gstate = gstate;
	}

	public override void AnsInit(int grade = 0, UnityAction<object> call = null)
	{
		this.ansSys.AnsInit(grade, delegate(object obj)
		{
			if (call != null)
			{
				call(obj);
			}
			this.ansSys.nectqd(delegate(object data)
			{
				Debug.Log("dadadaadadadadadadaa");
				this.runCall.RunCallback(2, data);
				this.runCall.RunCallback(8, this.GetTimer());
			});
		});
	}

	public override void AnsStart(UnityAction<object> call = null)
	{
		this.gstate.SetAnsState(AnsState.Answering);
		this.runCall.RunCallback(1, true);
		this.ansSys.AnsStart(call);
	}

	public override bool AnsContinue(int coins = 0, UnityAction<object> call = null)
	{
		this.gstate.SetAnsState(AnsState.Answering);
		this.ansSys.AnsContinue(0, delegate(object data)
		{
			this.runCall.RunCallback(8, data);
			if (call != null)
			{
				call(data);
			}
		});
		this.runCall.RunCallback(4, true);
		return true;
	}

	public override void AnsAuto(UnityAction<object> call = null)
	{
	}

	public override void Update()
	{
		if (this.gstate.GetAnsState() != AnsState.Answering)
		{
			return;
		}
		if (this.GetTimer() > 0)
		{
			this.ansSys.UpdateTimer(delegate(object obj)
			{
				this.runCall.RunCallback(8, obj);
			});
			this.ansSys.FaSheICON(delegate(object obj)
			{
				this.runCall.RunCallback(10, obj);
			});
		}
		else
		{
			this.gstate.SetAnsState(AnsState.Finish);
			this.ansSys.AnsEnd(false, delegate
			{
				this.runCall.RunCallback(7, null);
			});
		}
	}

	public override void AddTimer(int timer, UnityAction<object> call = null)
	{
		this.ansSys.AddTimer(timer, delegate(object data)
		{
			this.runCall.RunCallback(8, data);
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
		if (this.gstate.GetAnsState() != AnsState.Answering)
		{
			return 2;
		}
		int num = this.ansSys.AnRight(_name, delegate(object obj)
		{
			this.runCall.RunCallback(3, obj);
			if (success != null)
			{
				success(_name);
			}
		}, null);
		switch (num)
		{
		case 0:
			break;
		case 1:
			this.gstate.SetAnsState(AnsState.Waiting);
			if (!this.ansSys.nectqd(delegate(object obj)
			{
				this.runCall.RunCallback(2, obj);
				this.runCall.RunCallback(8, this.GetTimer());
			}))
			{
				this.ansSys.AnsEnd(true, delegate(object obj)
				{
					this.runCall.RunCallback(6, obj);
				});
			}
			else
			{
				this.runCall.RunCallback(5, _name);
			}
			break;
		case 2:
			if (failed != null)
			{
				failed(_name);
			}
			break;
		}
		return num;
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
