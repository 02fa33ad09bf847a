/*
 * Base for answer icons holding an AnsUIbaseData. GetIconName returns the icon's "Name", or an
 * empty string without data. OnClickListener returns 0 when AnsRight is true for any id in
 * QISysid, otherwise 2, and also 2 when no data is set.
 */
using UnityEngine;

public class AnsUIBaseBehavior : UIBase
{
    protected AnsUIbaseData ansUIData;

    public string GetIconName()
    {
        var name = string.Empty;
        if (ansUIData != null)
        {
            name = (string) ansUIData.Icon.GetValue("Name");
        }

        return name;
    }

    public virtual int OnClickListener()
    {
        if (ansUIData == null) return 2;
        int result = 2;
        for (int i = 0; i < ansUIData.QISysid.Count; i++)
        {
            if (GameFacade.Instance.AnsRight(ansUIData.QISysid[i]))
                result = 0;
        }

        return result;
    }

    public override void m_Start()
    {
    }

    public virtual void Dispose()
    {
        ansUIData.QISysid = null;
    }
}
