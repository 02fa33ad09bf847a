/// <summary>
/// Stages of an answering session, from off to finished.
/// </summary>
public enum AnsState
{
    None,
    Off,
    Init,
    Waiting,
    Answering,
    Pause,
    Finish
}
