/*
 * Sets up answering for a grade, 0 by default, with an optional callback.
 */
using UnityEngine.Events;

public interface IAnsInitHandle
{
    void AnsInit(int grade = 0, UnityAction<object> call = null);
}
