/// <summary>
/// Reads the grade as an int.
/// </summary>
public interface IGetGrade
{
    int getgrade();
}
