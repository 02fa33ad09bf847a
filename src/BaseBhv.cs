/*
 * Base for UI components that join a manager's call tree when they wake. Awake sets up ids, then
 * looks up a BaseMgr on the parent transform through GameTool.GetComp, links both ways with it and
 * registers under the runtime class name, which may start the manager's own setup. Public Init
 * forwards to the subclass's InitSub.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class BaseBhv : UIBehavior, IBhvHandle
{
    protected abstract void InitSub(params object[] data);
    protected BaseBhv() { }

    protected string RegisName
    {
        get { return GetType().Name; }
    }

    public virtual void Init(params object[] data)
    {
        InitSub(data);
    }

    public virtual void UpdateInfo(params object[] data) { }
    public virtual object GetInfo(params object[] data) { return null; }

    public virtual void Dispose() { }

    protected virtual void Awake()
    {
        InitID();
        regsmgr();
    }

    protected void regsmgr()
    {
        BaseMgr mgr = GameTool.GetComp<BaseMgr>(transform.parent);
        if (mgr != null)
        {
            RegistorParent(mgr);
            mgr.RegistorChild(this);
            mgr.RegisterBhv(RegisName, this);
        }
    }

    /// <summary>
    /// Coroutine body, so it must be run with StartCoroutine: it waits delay seconds, invokes calls
    /// once, then waits for the end of the frame.
    /// </summary>
    protected IEnumerator RunMethod(float delay, UnityEngine.Events.UnityAction calls)
    {
        yield return new WaitForSeconds(delay);
        calls.Invoke();
        yield return new WaitForEndOfFrame();
    }


    protected override void InitID()
    {
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
    }
}
