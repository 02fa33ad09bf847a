/// <summary>
/// Adds num of the prop at pindex, with an optional callback.
/// </summary>
public interface IAddProp
{
    void addprop(int pindex, int num, UnityEngine.Events.UnityAction<object> call = null);
}
