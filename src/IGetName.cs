/// <summary>
/// Reads a name as a string.
/// </summary>
public interface IGetName
{
    string getname();
}
