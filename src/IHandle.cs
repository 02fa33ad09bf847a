/*
 * Lifecycle contract: Init and Dispose, each with an optional callback, plus Update.
 */
using UnityEngine.Events;

public interface IHandle
{
    void Init(UnityAction call = null);
    void Dispose(UnityAction call = null);
    void Update();
}
