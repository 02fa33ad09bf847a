/*
 * Keeps a table from event type string to a list of listener delegates and calls those listeners
 * by type. Registration and dispatch lock on the instance set by Init, so Init must run before any
 * other call. One list can hold delegates of any of the shown kinds, but each dispatch path casts
 * every entry to one kind: dispatchEvent with zero or one argument expects Callback, with two or
 * more expects Callbacks, and dispatchEventR expects CallbacksO. deleteEvent removes a type once
 * its list is empty.
 */
using System;
using System.Collections;

public class EventSystem : ISystem
{
    public delegate void Callback(object target);
    public delegate void Callbacks(object[] targets);
    public delegate object CallbacksO(params object[] targets);
    public delegate object[] CallbacksOs(params object[] targets);

    /// <summary>
    /// Values are synchronized ArrayLists of delegates; after registerEvent(type) a type can exist
    /// with an empty list.
    /// </summary>
    private Hashtable map;
    private EventSystem instance;

    public  override void Init()
    {
        instance = this;
        map = new Hashtable();
    }

    public  override void Dispose()
    {
        map.Clear();
    }



    //注册一个事件类型，以便于调用
    public virtual void registerEvent(string type)//注册一个事件的类型
    {
        lock (instance)
        {
            if (!instance.map.Contains(type))
            {
                instance.map.Add(type, ArrayList.Synchronized(new ArrayList()));
            }
        }
    }
    public virtual void registerEvent(string type, Callback callback)//注册一个带参数callback的事件的类型
    {
        lock (instance)
        {
            if (!instance.map.Contains(type))
            {
                instance.map.Add(type, ArrayList.Synchronized(new ArrayList()));
            }
            ArrayList callbacks = (ArrayList)instance.map[type];

            // A delegate with the same target and method is added only once, since Contains uses
            // delegate equality.
            if (!callbacks.Contains(callback))
            {
                callbacks.Add(callback);
            }
        }
    }

    public virtual void registerEvent(string type, Callbacks callbacks)//注册一个带多个参数callbacks的事件的类型
    {
        lock (instance)
        {
            if (!instance.map.Contains(type))
            {
                instance.map.Add(type, ArrayList.Synchronized(new ArrayList()));
            }
            ArrayList callbacklist = (ArrayList)instance.map[type];

            if (!callbacklist.Contains(callbacks))
            {
                callbacklist.Add(callbacks);
            }
        }
    }
    public virtual void registerEventR(string type, CallbacksO callback)//注册一个带返回值callback的事件的类型
    {
        lock (instance)
        {
            if (!instance.map.Contains(type))
            {
                instance.map.Add(type, ArrayList.Synchronized(new ArrayList()));
            }
            ArrayList callbacks = (ArrayList)instance.map[type];

            if (!callbacks.Contains(callback))
            {
                callbacks.Add(callback);
            }
        }
    }




    //销毁一个事件类型
    public virtual int deleteEvent(string type)//销毁一个类型
    {
        lock (instance)
        {
            ArrayList callbacks = null;
            if (instance.map.Contains(type))
            {
                callbacks = (ArrayList)instance.map[type];
                // Clearing leaves the count at zero, so the type is removed; this path and the
                // missing-type path both return 0.
                callbacks.Clear();
                if (callbacks.Count == 0)
                {
                    instance.map.Remove(type);
                }
            }
            return (callbacks == null) ? 0 : callbacks.Count;
        }
    }

    public virtual int deleteEvent(string type, Callback callback)//销毁一个带参数的类型集合
    {
        lock (instance)
        {
            ArrayList callbacks = null;
            if (instance.map.Contains(type))
            {
                callbacks = (ArrayList)instance.map[type];
                // If this was the last listener the type itself is removed and IsExistType turns
                // false; the remaining count is returned.
                callbacks.Remove(callback);
                if (callbacks.Count == 0)
                {
                    instance.map.Remove(type);
                }
            }
            return (callbacks == null) ? 0 : callbacks.Count;
        }
    }

    protected virtual void dispatchEventone(string type, object data)
    {
        lock (instance)
        {
            if (instance.map.Contains(type))
            {
                // Iterates a copy, so listeners that register or delete during the call affect the
                // next dispatch, not this one; the lock is reentrant for the same thread.
                ArrayList callbacks = new ArrayList((ArrayList)instance.map[type]);
                for (int i = 0; i < callbacks.Count; i++)
                {
                    Callback c = (Callback)callbacks[i];
                    c(data);
                }
            }
        }
    }
    public virtual void dispatchEvent(string type, params object[] data)
    {
        if (data == null || data.Length <= 1)
        {
            // No arguments or a null array dispatch null; one argument is unwrapped, e.g.
            // dispatchEvent("ReawardEff", 50) hands the boxed 50 to each Callback.
            object _data = (data == null) ? null : ((data.Length == 0) ? null : data[0]);
            dispatchEventone(type, _data);
            return;
        }
        lock (instance)
        {
            if (instance.map.Contains(type))
            {
                ArrayList callbacks = new ArrayList((ArrayList)instance.map[type]);
                for (int i = 0; i < callbacks.Count; ++i)
                {
                    Callbacks c = (Callbacks)callbacks[i];
                    // Each Callbacks listener gets the whole array, e.g. two arguments arrive as a
                    // two-element array.
                    c(data);
                }
            }
        }
    }
    //触发类型为type的事件，并返回第一个回调的结果
    public virtual object dispatchEventR(string type, params object[] data)
    {
        lock (instance)
        {
            if (instance.map.Contains(type))
            {
                ArrayList callbacks = (ArrayList)instance.map[type];

                // Only the first listener runs and its result is returned, so later listeners are
                // not called; null comes back when the type is missing or its list is empty.
                for (int i = 0; i < callbacks.Count; ++i)
                {
                    CallbacksO c = (CallbacksO)callbacks[i];
                    return c(data);
                }

            }
        }
        return null;
    }

    public virtual bool IsExistType(string type)
    {
        // Unlike register and dispatch, the two queries read the table without taking the lock.
        return instance.map.Contains(type);
    }

    public virtual bool IsExistEvent(string type)
    {
        bool exists = false;
        if (instance.map.Contains(type))
        {
            ArrayList callbacks = (ArrayList)instance.map[type];
            if (callbacks.Count > 0)
                exists = true;
        }
        return exists;
    }
}
