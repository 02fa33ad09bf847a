/// <summary>
/// 行为节点：UIBehavior 与 NotUIBehavior 共用
/// </summary>
public interface Behavior
{
    /// <summary>
    /// Registers nd as a child of this node; RegistorParent registers it as the parent.
    /// </summary>
    void RegistorChild(Behavior nd);
    void RegistorParent(Behavior nd);
    void CallBehavoirMethod(short id, BehaviorState BS, params object[] data);
    Behavior CallNode(short id);
    Behavior FindNode(short id);
    void DisConnect();
}
