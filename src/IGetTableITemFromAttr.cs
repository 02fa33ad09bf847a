/// <summary>
/// Looks up table rows by an attribute name and a value and returns them as an array.
/// </summary>
public interface IGetTableITemFromAttr
{
    object[] GETTableDatas(string attr, object data);
}
