/// <summary>
/// The two states of a guide step: showing, or finished.
/// </summary>
public enum GuideEnum
{
    GuideStart,
    GuideEnd
}
