/*
 * Adds and removes object-argument callbacks keyed by a UserState value.
 */
using UnityEngine;
public interface IUserCallCrl
{
    void AddCallback(UserState ustate, UnityEngine.Events.UnityAction<object> call);
    void RemoveCallback(UserState ustate, UnityEngine.Events.UnityAction<object> call);
}
