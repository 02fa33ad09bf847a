/*
 * Plain data holder for an icon, a prop-icon flag and QISysid strings.
 */
using System.Collections.Generic;

public class AnsUIbaseData
{
    public bool IsPropIcon;
	public IData Icon;
    public List<string> QISysid;

    public AnsUIbaseData()
    {
    }
}
