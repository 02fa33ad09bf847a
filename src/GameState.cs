//游戏状态类 统一管理游戏状态
public class GameState
{
    /// <summary>
    /// Starts as AnsState.None and holds whatever SetState last stored, with no transition checks.
    /// </summary>
    private AnsState ansState;

    public GameState()
    {
        ansState = AnsState.None;
    }

    public void SetState(AnsState _ansState)
    {
        ansState = _ansState;
    }

    public AnsState GetState()
    {
        return ansState;
    }
}
