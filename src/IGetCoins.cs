/// <summary>
/// Reads the current coin count as an int.
/// </summary>
public interface IGetCoins
{
    int getcoins();
}
