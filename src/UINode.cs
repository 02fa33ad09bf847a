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
                node = CallNode(id);
            }
        }
        if (node == null) node = PNode.CallNode(id);
        return node;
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
