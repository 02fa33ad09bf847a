/// <summary>
/// Adds coins and can report the result through an object callback.
/// </summary>
public interface IAddCoins
{
    void addcoins(int _coins, UnityEngine.Events.UnityAction<object> call = null);
}
