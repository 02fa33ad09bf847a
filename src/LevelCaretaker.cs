//记录快照
//管理者类
//得到记录原状态，保存记录原状态
//返回一个记录原状态
public class LevelCaretaker
{
    /// <summary>
    /// Holds a single LevelMemento; assigning Memento replaces it, so only the latest snapshot is
    /// kept.
    /// </summary>
    private LevelMemento memento;
    public LevelCaretaker()
    {

    }

    public LevelMemento Memento
    {
        get
        {
            return memento;
        }
        set
        {
            memento = value;
        }
    }
}
