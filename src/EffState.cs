/// <summary>
/// Effect triggers around props and answers: create, click, right, wrong, auto-answer and use.
/// </summary>
public enum EffState
{
    CreateProp,
    ClikProp,
    ClickRight,
    ClickWrong,
    AutoAns,
    UseProp
}
