/*
 * Starts each prop button assigned in PUIBehavior, in array order; a null array does nothing.
 */
using UnityEngine;
//PropsUIManager  以及组件
public class PropsUIManager : UIBase {

	public PropUIBehavior[] PUIBehavior;
	public override void m_Start ()
	{
        if (PUIBehavior != null)
        {
            for (int i = 0; i < PUIBehavior.Length; i++)
            {
                PUIBehavior[i].m_Start();
            }
        }
	}
}
