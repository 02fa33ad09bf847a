/*
 * The next-question call nectqd takes a callback and returns a bool.
 */
using UnityEngine.Events;

public interface IAnsNextqdHandle
{
    bool nectqd(UnityAction<object> data);
}
