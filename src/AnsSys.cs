/*
 * Builds the answering subsystem from the icon, prop and question tables of a TableSys and routes
 * each call to one of its parts. Timing, continuing and ending go to AnsUpdateTime, setup and
 * question queries go to AnInit, answer checks go to AnsRight, moving on goes to AnsNextqd, and
 * icon launching goes to FasheICON. Whenever a question is resumed or replaced, through
 * AnsContinue or a successful nectqd, FasheICON is re-initialised so that its launch schedule
 * matches that question.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class AnsSys : IAnsSys,
	IAnsNextqdHandle,
	IAnsEndHandle
{
	private AnsUpdateTime UpdateTime;
	private FasheICON FaICON;
	private IAnsContinueHandle ach;
	private IAnsInitHandle aih;
	private IAnsRightHandle anright;
	private IAnsNextqdHandle nextqd;
	private IAnsEndHandle aeh;
	private IGetAnsInfo gai;

	public AnsSys(TableSys ts)
	{
		var IconTable = ts.GetTable("IconT");
		var PropTable = ts.GetTable("PropT");
		var QdTable = ts.GetTable("QuestionT");
		var ASInit = new AnInit(IconTable, QdTable, QdTable, PropTable);
		var UpTime = new AnsUpdateTime();
		var AnRight = new AnsRight();
		var NextQd = new AnsNextqd();
		var FaGo = new FasheICON(IconTable, IconTable, IconTable, PropTable);

		// Each part's Init(object) is handed over here. That method stores the AnsData every later
		// call on AnsUpdateTime and FasheICON reads, so these calls must come before any other
		// use.
		ASInit.Init(UpTime.Init);
		ASInit.Init(AnRight.Init);
		ASInit.Init(NextQd.Init);
		ASInit.Init(FaGo.Init);

		this.aeh = UpTime;
		this.aih = ASInit;
		this.UpdateTime = UpTime;
		this.ach = this.UpdateTime;
		this.gai = ASInit;
		this.anright = AnRight;
		this.nextqd = NextQd;
		this.FaICON = FaGo;
	}

	public override void AnsStart(UnityAction<object> call = null)
	{
		this.UpdateTime.AnsStart();
		if (call != null)
		{
			call(true);
		}
	}

	public override bool AnsContinue(int coins = 0, UnityAction<object> call = null)
	{
		// The icon schedule is rebuilt for the current question before the timer is refilled to
		// that question's full time.
		this.FaICON.Init();
		this.ach.AnsContinue(0, call);
		return true;
	}

	public override int AnRight(string _name, UnityAction<object> success = null, UnityAction<object> end = null)
	{
		int result = this.anright.AnRight(_name, success);
		return result;
	}

	public override void AnsInit(int grade = 0, UnityAction<object> call = null)
	{
		this.aih.AnsInit(grade, call);
	}

	public void UpdateTimer(UnityAction<object> call)
	{
		this.UpdateTime.Update(call);
	}

	public void FaSheICON(UnityAction<object> call)
	{
		this.FaICON.Update(call);
	}

	public override void AddTimer(int timer, UnityAction<object> call = null)
	{
		this.UpdateTime.AddTimer(timer, call);
	}

	public override void Dispose()
	{
		this.FaICON = null;
		this.aih = null;
		this.anright = null;
		this.nextqd = null;
	}

	public override void AnsAuto(UnityAction<object> call = null)
	{
	}

	public override int GetqdCount(string qname)
	{
		return this.gai.GetqdCount(qname);
	}

	public override ArrayList GetQds()
	{
		return this.gai.GetQds();
	}

	public override int GetTimer()
	{
		return this.UpdateTime.GetTimer();
	}

	public void AnsEnd(bool iswin, UnityAction<object> data = null)
	{
		this.aeh.AnsEnd(iswin, data);
	}

	public bool nectqd(UnityAction<object> data = null)
	{
		// The icon schedule is rebuilt only when another question was loaded. When none remain, it
		// is left as it was.
		bool hasNext = this.nextqd.nectqd(data);
		if (hasNext)
		{
			this.FaICON.Init();
		}
		return hasNext;
	}
}
