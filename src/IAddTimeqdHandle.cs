/*
 * Adds time to the answer timer, with an optional result callback.
 */
using UnityEngine.Events;

public interface IAddTimeqdHandle
{
    void AddTimer(int _timer, UnityAction<object> call = null);
}
