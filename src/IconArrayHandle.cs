/*
 * Handler contract: Init takes an int callback, IData and a count; Update and Dispose complete it.
 */
using UnityEngine;

public interface IconArrayHandle
{
    void Init(UnityEngine.Events.UnityAction<int> onFashe, IData id, int pcount);
    void Update();
    void Dispose();
}
