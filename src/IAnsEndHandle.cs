/*
 * Ends answering as a win or a loss, with an optional callback.
 */
using UnityEngine.Events;

public interface IAnsEndHandle
{
    void AnsEnd(bool iswin, UnityAction<object> call = null);
}
