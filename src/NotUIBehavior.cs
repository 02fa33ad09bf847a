/*
 * Non-component node in a tree that routes numbered calls. Each node holds one parent, its
 * children and the ids it answers. A call whose id is not local goes to the first node found in
 * its own subtree, or else up through its ancestors. There the node's CallMethod handles it and
 * may leave a result in the BehaviorState.
 */
using System;
using System.Collections.Generic;

public abstract class NotUIBehavior : Behavior
{
    Behavior ParentNode;
    List<Behavior> ChildNodes = new List<Behavior>();
    protected List<short> IDs = new List<short>();

    protected abstract void InitID();

    /// <summary>
    /// 抽象函数，调用方法，调度函数使用
    /// </summary>
    protected abstract void CallMethod(short id, BehaviorState BS, params object[] data);

    #region 接口方法

    /// <summary>
    /// 注册一个子孩茓对象
    /// </summary>
    /// <param name="nd"></param>
    public void RegistorChild(Behavior nd)
    {
        // Duplicate children are ignored.
        if (!ChildNodes.Contains(nd))
        {
            ChildNodes.Add(nd);
        }
    }

    /// <summary>
    ///注册一个父孩子对象 
    /// </summary>
    /// <param name="nd"></param>
    public void RegistorParent(Behavior nd)
    {
        // The first parent wins, and later calls leave it unchanged.
        if (ParentNode == null)
        {
            ParentNode = nd;
        }
    }

    /// <summary>
    /// 调用某个对象的行为方法
    /// </summary>
    public void CallBehavoirMethod(short id, BehaviorState BS, params object[] data)
    {
        if (IDs.Contains(id))
        {
            CallMethod(id,BS, data);
        }
        else
        {
            // If no node in the tree has the id, the call is dropped without any error.
            Behavior node = CallNode(id);
            if (node != null)
            {
                node.CallBehavoirMethod(id, BS, data);
            }
        }
    }

    /// <summary>
    /// 查找对应方法节点
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Behavior CallNode(short id)
    {
        if (IDs.Contains(id))
        {
            return this;
        }
        else
        {
            Behavior node = FindNode(id);
            if (node == null && ParentNode != null)
            {
                // The parent's search covers its whole subtree, so siblings are reached before
                // grandparents.
                node = ParentNode.CallNode(id);
            }
            return node;
        }
    }

    /// <summary>
    /// 只在自己和子孙节点中查找
    /// </summary>
    public Behavior FindNode(short id)
    {
        if (IDs.Contains(id))
        {
            return this;
        }
        foreach (var item in ChildNodes)
        {
            // Searches depth-first in registration order, and the first match wins.
            Behavior node = item.FindNode(id);
            if (node != null)
            {
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// 清空关系
    /// </summary>
    public void DisConnect()
    {
        ParentNode = null;
        foreach (var item in ChildNodes)
        {
            // Clears the whole subtree below as well.
            item.DisConnect();
        }
        ChildNodes.Clear();
    }
    #endregion
}
