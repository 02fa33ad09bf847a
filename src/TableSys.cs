/// <summary>
/// Owns the five configuration tables, each bound to a fixed path under Config, and hands them out
/// by name. Init loads the tables in turn and then calls the callback on the same thread. GetTable
/// maps LevelT, PropT, QuestionT, IconT and ExpT to their tables and returns null for any other
/// name.
/// </summary>
public class TableSys : IHandle
{
    private LevelTHandle Level;
    private PropTHandle Propt;
    private QuestionTHandle Quest;
    private IconTHandle ICont;
    private ExpTHandle expconfig;

    public TableSys()
    {
        Level = new LevelTHandle("Config/LevelConfig");
        Propt = new PropTHandle("Config/PropT");
        Quest = new QuestionTHandle("Config/Question");
        ICont = new IconTHandle("Config/Icons");
        expconfig = new ExpTHandle("Config/exp");
    }

    public void Init(UnityEngine.Events.UnityAction callback = null)
    {
        // Tables load in this order, each without a callback; the caller's callback runs only
        // after the last one returns.
        Level.Init(null);
        Propt.Init(null);
        Quest.Init(null);
        ICont.Init(null);
        expconfig.Init(null);

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Empty, like Update: nothing is released, so the tables stay loaded for the object's
    /// lifetime.
    /// </summary>
    public void Dispose(UnityEngine.Events.UnityAction callback = null)
    {

    }

    public ITableHandle GetTable(string _name)
    {
        ITableHandle table=null;
        switch (_name)
        {
            case "LevelT":
                table = this.Level;
                break;
            case "PropT":
                table = this.Propt;
                break;
            case "QuestionT":
                table = this.Quest;
                break;
            case "IconT":
                table = this.ICont;
                break;
            case "ExpT":
                table = this.expconfig;
                break;
        }

        return table;
    }

    public void Update()
    {

    }
}
