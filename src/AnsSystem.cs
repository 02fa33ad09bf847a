/// <summary>
/// Abstract subtype of BaseAnsSystem that adds no members of its own.
/// </summary>
public abstract class AnsSystem : BaseAnsSystem
{
    

}
