/// <summary>
/// Reads a table row by string key, along with the row count.
/// </summary>
public interface IGetTableITemFromKey
{
    object GetObjFromKey(string Key);
    int GetTableCount();
}
