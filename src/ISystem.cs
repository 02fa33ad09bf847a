/// <summary>
/// Base for subsystems: each must implement Init and Dispose, while Update does nothing unless
/// overridden.
/// </summary>
public abstract class ISystem : IBase
{
    public string NAME
    {
        get;
        protected set;
    }
    public abstract void Init();

    public abstract void Dispose();

    //基类 update
    public virtual void Update()
    {

    }
}
