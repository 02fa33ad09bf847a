/*
 * Submits an answer by name with success and end callbacks and returns an int.
 */
using UnityEngine.Events;

public interface IAnsRightHandle
{
    int AnRight(string _name, UnityAction<object> success = null, UnityAction<object> end = null);
}
