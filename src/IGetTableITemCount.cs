/// <summary>
/// Reads the number of rows in a table.
/// </summary>
public interface IGetTableITemCount
{
    int GetTableCount();
}
