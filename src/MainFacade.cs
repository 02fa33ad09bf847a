/// <summary>
/// A Facade whose constructor stores the given user and table systems, creates and initializes its
/// own EventSystem, and publishes itself as the static Instance, which Dispose clears after the
/// base disposal.
/// </summary>
public class MainFacade : Facade
{
    public static MainFacade Instance;

    public string NAME { get; private set; }

    public MainFacade(UserSystem _userSystem, TableSystem _tableSystem)
    {
        NAME = "MainFacade";
        Instance = this;
        this.eventSystem = new EventSystem();
        this.userSystem = _userSystem;
        this.tableSystem = _tableSystem;
        this.eventSystem.Init();
    }

    public override void Dispose()
    {
        base.Dispose();
        Instance = null;
    }
}
