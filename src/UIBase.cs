/*
 * Base for UI managers: m_Start is required, Dispose does nothing by default, and NAME returns an
 * identifier that other code compares against.
 */
using UnityEngine;

public abstract class UIBase : MonoBehaviour {

	public virtual void Dispose()
	{
		
	}	

	public abstract void m_Start();

    public virtual string NAME()
    {
        return "UIBase";
    }
}
