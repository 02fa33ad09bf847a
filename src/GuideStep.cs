/// <summary>
/// Guide steps; ShowStep shows the enum name as the tip text.
/// </summary>
public enum GuideStep
{
    firstClick
}
