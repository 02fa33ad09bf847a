/*
 * LevelMemento keeps a snapshot Hashtable of level state behind a read-only property, while
 * LevelOri holds the current one and can be reassigned.
 */
using System.Collections;

//记录快照实体
public class LevelMemento
{
    private Hashtable levelActive;

    public LevelMemento(Hashtable map)
    {
        // Keeps the given reference without copying, so later changes to that Hashtable show in
        // the snapshot.
        levelActive = map;
    }

    public Hashtable LevelActive
    {
        get
        {
            return levelActive ;
        }
    }
}
/// <summary>
/// 关卡记录原
/// </summary>
public class LevelOri
{
    private Hashtable levelActive;

    public LevelOri()
    {

    }

    public Hashtable LevelActive
    {
        get
        {
            return levelActive;
        }
        set
        {
            levelActive = value;
        }
    }

    //保存状态
    public void SaveMemento()
    {

    }
}
