/*
 * Separate id-keyed tree in which each node answers to the one id its GETID returns. UpdateInfo
 * and GetInfo run locally on a match. Otherwise they look the id up among the children, then their
 * subtrees, then the ancestors, and forward to the match. GetInfo yields null when nothing
 * matches.
 */
using System.Collections.Generic;

public abstract class UINode {
    UINode PNode;
    Dictionary<short, UINode> nodes = new Dictionary<short, UINode>();

    protected abstract void UpdateData(params object[] data);
    protected abstract object GetData(params object[] data);
    protected abstract short GETID();

    public UINode CallNode(short id)
    {
        UINode node = null;
        foreach (var item in nodes)
        {
            if (item.Key == id)
            {
                node = item.Value;
                break;
            }
            else
            {
                node = item.Value.FindNode(id);
                if (node != null) break;
            }
        }
        // Children are checked before the parent, and CallNode never matches this node itself.
        if (node == null && PNode != null) node = PNode.CallNode(id);
        return node;
    }

    //只在自己和子孙节点中查找
    UINode FindNode(short id)
    {
        if (id == GETID()) return this;
        foreach (var item in nodes.Values)
        {
            UINode node = item.FindNode(id);
            if (node != null) return node;
        }
        return null;
    }

    public void UpdateInfo(short id, params object[]data) {
        if (id == GETID())
        {
            UpdateData(data);
        }
        else
        {
            UINode node = CallNode(id);
            if (node != null) node.UpdateInfo(id, data);
        }
    }

    public object GetInfo(short id, params object[] data) {
        if (id == GETID())
        {
            return GetData(data);
        }
        else
        {
            UINode node = CallNode(id);
            if (node != null) return node.GetInfo(id, data);
        }
        return null;
    }

    public void RegistorID(UINode nd) {
        if (!nodes.ContainsKey(nd.GETID()))
        {
            // Registration is mutual and stops itself. A.RegistorID(B) stores B and calls
            // B.RegistorPN(A), which sets B's parent and calls A.RegistorID(B) again; that call
            // finds B's id and returns. A second child with the same id is ignored.
            nodes[nd.GETID()] = nd;
            nd.RegistorPN(this);
        }
    }
    public void RegistorPN(UINode nd) {
        if (PNode == null)
        {
            PNode = nd;
            nd.RegistorID(this);
        }
    }
}
