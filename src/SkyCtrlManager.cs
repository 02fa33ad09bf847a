/*
 * Keeps this object 100 units in front of the camera in camera space. Each frame, two DeviatePromp
 * checks, one per axis, report drift and hand back limit vectors. On a drifting axis the stored
 * limit replaces the current camera-space coordinate. The object is placed at depth 100 and turned
 * to face the camera.
 */
using UnityEngine;

public class SkyCtrlManager : UIBase
{
    DeviatePromp dpromp;
    Transform CamT;
    Quaternion lefthorrotate;
    Quaternion righthorrotate;
    Quaternion leftvecrotate;
    Quaternion rightvecrotate;
    public bool isdx;
    public bool isdy;
    Vector3 valrotatex;
    Vector3 valrotatey;
    Vector3 curloPos;
    // Use this for initialization
    void Start()
    {
        m_Start();
    }

    public override void m_Start()
    {
        dpromp = new DeviatePromp(10, 30);
        Camera cam = Camera.main;
        CamT = cam.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // 检测是否偏移
        isdx = dpromp.isDeviate(CamT, -transform.forward * 100, 0, 2, GetLPosx);
        isdy = dpromp.isDeviate(CamT, -transform.forward * 100, 2, 0, GetLPosy);
        // 以 Cam为参考系  获取相对坐标
        curloPos = CamT.InverseTransformPoint(transform.position);
        // Only x from valrotatex and only y from valrotatey are used, and depth is always reset to
        // 100 whatever the current distance.
        transform.position = CamT.TransformPoint(isdx ? valrotatex.x : curloPos.x, isdy ? valrotatey.y : curloPos.y, 100);
        // 看向 相机
        transform.LookAt(CamT.position);
    }

    /// <summary>
    /// Limits are stored as received, signs included.
    /// </summary>
    void GetLPosx(object data)
    {
        Vector3 valv = (Vector3)data;
        valrotatex = valv;
    }
    void GetLPosy(object data)
    {
        Vector3 valv = (Vector3)data;
        valrotatey = valv;
    }
}
