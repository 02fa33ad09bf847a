/*
 * Starts each child UI manager in array order and does nothing when the array is null.
 */
using UnityEngine;

public class BaseUIManager : UIBase {
    //游戏全界面管理
    public UIBase[] UIManagers;
    
    public override void m_Start()
    {
        if (UIManagers != null)
        {
            for (int i = 0; i < UIManagers.Length; i++)
            {
                UIManagers[i].m_Start();
            }
        }
    }
}
