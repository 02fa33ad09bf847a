/*
 * Read-only NewUserAnsNum plus paired GetQIndex and SetQIndex accessors.
 */
using UnityEngine;

public interface NewUserQIndex
{
    int NewUserAnsNum { get; }
    int GetQIndex();
    void SetQIndex(int _index);
}
