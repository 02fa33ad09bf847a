/*
 * Places answer icons on slots of the current level's checkpoint prefab. m_Start loads that
 * prefab, collects its grandchildren as slots and subscribes to three events. Those handlers add
 * icons to slots, remove finished slots, or destroy all icons and restore the full slot list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnsArrayBehavior : UIBase
{
    private SetImage setImage;
    private List<Transform> canvas;//图集canvas
    /// <summary>
    /// An untouched copy of the slot list, which ClearAnsIcons uses to restore canvas.
    /// </summary>
    private List<Transform> CanvasItems;
    private List<GameObject> icons;//图集对象
    private GameFacade GSM;
    #region 仿Unity
    public override void m_Start()
    {
        canvas = new List<Transform>();
        icons = new List<GameObject>();
        CanvasItems = new List<Transform>();
        setImage = Object.Instantiate(Resources.Load<GameObject>("prefab/Checkpoint" + FindSisterManager.Instance.levelindex)).AddComponent<SetImage>();
        Transform U3ds = setImage.transform;
        for (int i = 0; i < U3ds.childCount; i++)
        {
            for (int j = 0; j < U3ds.GetChild(i).childCount; j++)
            {
                    canvas.Add(U3ds.GetChild(i).GetChild(j));
            }
        }
        CanvasItems = new List<Transform>(canvas);
        GSM = GameFacade.Instance;
        GSM.registerEvent("SetImage", SetImage2);
        GSM.registerEvent("ClearAnsIcons", ClearAnsIcons);
        GSM.registerEvent("FinishOnCanvas", FinishOnCanvas);
    }
    #endregion
    /// <summary>
    /// Moves the prefab root to the position and rotation of the main camera's CanvasPoint child.
    /// </summary>
    public void SetCanvasZero()
    {
        Transform U3d=Camera.main.transform.FindChild("CanvasPoint");
        setImage.transform.position = U3d.position;
        setImage.transform.rotation = U3d.rotation;
    }
    public void SetImage2(System.Object data)
    {
        lock (canvas)
        {
            AnsUIData SD = (AnsUIData)data;
            // A TranIndex outside the list is ignored without adding an icon.
            if (SD.TranIndex < canvas.Count)
            {
                GameObject obj = Object.Instantiate(Resources.Load("Image")) as GameObject;
                Transform parent = canvas[SD.TranIndex];
                AnsUIBehavior behavior = obj.AddComponent<AnsUIBehavior>();
                behavior.Initional(SD, parent);
                icons.Add(obj);
            }
        }
    }
    public void FinishOnCanvas(System.Object data)
    {
        lock (canvas)
        {
            int index = (int)data;
            if (index < canvas.Count)
            {
                // Removing a slot shifts the later ones down: with [a, b, c], finishing 0 leaves
                // [b, c], so index 0 now means b.
                canvas.RemoveAt(index);
            }
        }
    }
    void ClearAnsIcons(System.Object data)
    {
        int count = icons.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(icons[i]);
        }
        icons.Clear();
        // A fresh copy is made, so later removals never change CanvasItems.
        canvas = new List<Transform>(CanvasItems);
    }
}
