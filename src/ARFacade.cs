/*
 * Forwards answer-game requests (effects, icon clearing, touch activation, grade UI) to manager
 * objects that must first be passed to Register. Each forwarding method just calls the matching
 * manager, so calling one before its manager is registered dereferences null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ARFacade{

	private IAnsSys ansSys;
	private IUserHandle userh;

	CubeMgr ansFactory{
		get;
		set;
	}
	TouchMgr anstouch{
		get;
		set;
	}

	BarbetteEffMgr barbette{
		get;
		set;
	}

	EFFMgr effmgr{get;set;}

	AnsMgr ansmgr{ get;set; }

	public void ShowAddGradeUI(object data){
		ansmgr.ShowAddGradeUI(data);
	}
	
	public void PlayTouchEff(){
		// The barbette manager receives a one-element array that holds a list with the single
		// value 0.
		barbette.UpdateInfo(new object[1]{new List<int>(){0}});
	}

	public void PlayAnsEff(params object[] data){
		effmgr.UpdateInfo(data);
	}

	public void ClearICON(){
		ansFactory.ClearICON ();
	}

	public void ActiveAnsCol(bool isActive){
		anstouch.UpdateInfo (new object[1] { isActive });
	}

	public void Register(object data){
		// Matching uses the exact runtime type name, so a subclass of one of these managers is not
		// stored. An unrecognised object is ignored, and a later object of the same type replaces
		// the earlier one.
		if (data.GetType ().Name == "BarbetteEffMgr")
			barbette = data as BarbetteEffMgr;
		if (data.GetType ().Name == "CubeMgr")
			ansFactory = data as CubeMgr;
		if (data.GetType().Name == "TouchMgr")
			anstouch = data as TouchMgr;
		if (data.GetType().Name == "EFFMgr")
			effmgr = data as EFFMgr;
		if (data.GetType().Name == "AnsMgr")
			ansmgr = data as AnsMgr;
	}
	public void PlayEFF(params object[] data){
		effmgr.UpdateInfo (data);
	}

}
