/*
 * Abstract base for the concrete user-data store that UserHandle casts to and forwards to. It
 * joins all the user getter, setter and callback interfaces and leaves every data operation
 * abstract. Update, AddCallback and RemoveCallback are virtual and empty here, so a subclass that
 * does not override them ignores callback registration.
 */
using System.Collections;
using UnityEngine.Events;

public abstract class IUserPrivateHandle : IHandle, IUserGet, IGetCoins, IGetName, IGetGrade, IGetExpbar, IGetProp, IUserHandle, IUserSet, IAddCoins, IAddExp, IAddProp, IUseProp, IUserCallCrl
{
    /// <summary>
    /// UserPrivateHandle returns the next grade's row when a grade is gained, and null otherwise.
    /// </summary>
    public abstract object AddGrade(UnityAction<object> call = null);
    public abstract void Init(UnityAction callback = null);
    public abstract void Dispose(UnityAction callback = null);
    /// <summary>
    /// In UserPrivateHandle, true uploads to the server before the local save, and false saves only
    /// locally.
    /// </summary>
    public abstract void SAVE(bool isUpdate);
    public abstract void setactlindex(int _index, UnityAction<object> call = null);
    public abstract void addcoins(int _coins, UnityAction<object> call = null);
    public abstract void addexp(int exp, UnityAction<object> call = null);
    public abstract void addprop(int pindex, int num, UnityAction<object> call = null);
    public abstract void useprop(int pindex, UnityAction<object> call = null);
    public abstract int getactlindex();
    public abstract int getcoins();
    public abstract string getname();
    public abstract int getgrade();
    public abstract float getexpbar();
    public abstract int getpropnum(int pindex);
    public abstract ArrayList getprops();
    public abstract int getpstatenum();

    protected IUserPrivateHandle()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void AddCallback(UserState ustate, UnityAction<object> call)
    {
    }

    public virtual void RemoveCallback(UserState ustate, UnityAction<object> call)
    {
    }
}
