/// <summary>
/// Full table lookup: by key, by index, by attribute, and the row count.
/// </summary>
public interface ITableHandle : IGetTableITemFromKey, IGetTableITemFromIndex, IGetTableITemFromAttr, IGetTableITemCount
{
}
