/*
 * A Facade that sets its name, creates an EventSystem and publishes itself as Instance; the second
 * constructor also stores the given user and table systems.
 */
using UnityEngine;

public class StartFacade : Facade
{
    public static StartFacade Instance;

    public StartFacade()
    {
        this.NAME = "StartFacade";
        this.eventSystem = new EventSystem();
        Instance = this;
    }

    public StartFacade(UserSystem _userSystem, TableSystem _tableSystem)
    {
        this.NAME = "StartFacade";
        this.eventSystem = new EventSystem();
        this.userSystem = _userSystem;
        this.tableSystem = _tableSystem;
        Instance = this;
    }
}
