/// <summary>
/// Adds experience and can report the result through an object callback.
/// </summary>
public interface IAddExp
{
    void addexp(int exp, UnityEngine.Events.UnityAction<object> call = null);
}
