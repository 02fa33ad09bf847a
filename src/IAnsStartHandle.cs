/*
 * Starts answering, with an optional callback.
 */
using UnityEngine.Events;

public interface IAnsStartHandle
{
    void AnsStart(UnityAction<object> call = null);
}
