/// <summary>
/// Callback keys; Count comes last, so its value 5 equals the number of real states.
/// </summary>
public enum UserState
{
    AddCoins,
    AddExp,
    AddProp,
    AddGrade,
    AddLA,
    Count
}
