/*
 * Adds and removes object-taking listeners for each answer callback status.
 */
using UnityEngine.Events;

public interface AnsCallBack
{
    void AddCallback(AnsStaus CallState, UnityAction<object> data);
    void deleteCallback(AnsStaus CallState, UnityAction<object> data);
}
