/// <summary>
/// Reads a table row by position, with the row count to bound it.
/// </summary>
public interface IGetTableITemFromIndex
{
    object GetObjFromIndex(int _index);
    int GetTableCount();
}
