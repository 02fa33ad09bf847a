/// <summary>
/// Reads the experience bar value as a float.
/// </summary>
public interface IGetExpbar
{
    float getexpbar();
}
