/*
 * Lazy singleton that builds the table and user systems. The private constructor registers the
 * first instance and sets Application.targetFrameRate to -1, the platform default. Init must run
 * before userSystem or tableSystem are read: it initialises the tables, builds a PropFactory from
 * the prop table, and then creates the user system over the tables. Dispose releases both systems
 * and clears the references, so a later Init can rebuild them.
 */
using UnityEngine;

public class FindSisterManager: ISystem
{
    public  bool ArOrJieNeng = true;
    private static FindSisterManager _instance;

    public int levelindex = -1;
    private FindSisterManager()
    {
        // Only the first instance becomes _instance.
        if (_instance == null)
        {
            _instance = this;
        }
        Application.targetFrameRate = -1;
    }

    public UserSystem userSystem
    {
        get;
        private set;
    }
    public TableSystem tableSystem
    {
        get;
        private set;
    }

    public static FindSisterManager Instance
    {
        get
        {
            if (_instance == null)
                new FindSisterManager();
            return _instance;
        }
    }

    public override void Init()
    {
        tableSystem = new TableSystem(); 
        tableSystem.Init();

        new PropFactory(tableSystem.propT);

        userSystem = new UserSystem(tableSystem);
        userSystem.Init();
    }

    public override void Dispose()
    {
        if (userSystem != null)
            userSystem.Dispose();

        if (tableSystem != null)
            tableSystem.Dispose();

        userSystem = null;
        tableSystem = null;
    }


}
