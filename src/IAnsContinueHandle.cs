/*
 * A continue-answering call that takes a coin amount and an optional callback and returns a bool.
 */
using UnityEngine.Events;

public interface IAnsContinueHandle
{
    bool AnsContinue(int coins = 0, UnityAction<object> call = null);
}
