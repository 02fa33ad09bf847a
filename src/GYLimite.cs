/*
 * Keeps this object in front of the main camera. Each frame, DeviatePromp.isDeviate reports
 * whether the object has drifted and passes limits to GetLPos. When it has drifted, the object is
 * eased toward a point 100 units from the camera that lies within those limits. The object is then
 * turned to face the camera.
 */
using UnityEngine;

public class GYLimite : MonoBehaviour
{
    public bool isd;
    private Transform CamT;
    public Vector3 valrotate;
    private Vector3 nextPos;
    Vector3 curloPos;
    DeviatePromp dpromp;
    // Use this for initialization
    void Start()
    {
        dpromp = new DeviatePromp(10, 50);
        Camera cam = Camera.main;
        CamT = cam.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // 检测是否偏移
        isd = dpromp.isDeviate(CamT, transform.position, 0, 0, GetLPos);
        // 以 Cam为参考系  获取相对坐标
        curloPos = CamT.InverseTransformPoint(transform.position);
        nextPos = curloPos;
        // 限定他们的范围  在一定程度下
        if (isd)
        {
            // 以cam为参考系 下一个相对坐标 限定x y  z表示前后方向
            nextPos.x = Mathf.Clamp(curloPos.x, -valrotate.x, valrotate.x);
            nextPos.y = Mathf.Clamp(curloPos.y, -valrotate.y, valrotate.y);
            // Direction from the camera to the clamped point at depth 100. Normalizing it and
            // scaling by 100 keeps the target on a 100-unit sphere around the camera, and Lerp
            // with deltaTime*8 moves a fraction of the way there each frame.
            Vector3 vec = CamT.TransformPoint(nextPos.x, nextPos.y, 100) - CamT.position;
            transform.position = Vector3.Lerp(transform.position, CamT.position + vec.normalized * 100, Time.deltaTime * 8);
        }

        // 看向 相机
        transform.LookAt(CamT.position);

    }
    /// <summary>
    /// Stores the absolute value of each component, so valrotate acts as a symmetric plus-or-minus
    /// range for the Clamp calls in Update.
    /// </summary>
    void GetLPos(object data)
    {
        Vector3 valv = (Vector3)data;
        valv.x = Mathf.Abs(valv.x);
        valv.y = Mathf.Abs(valv.y);
        valv.z = Mathf.Abs(valv.z);
        valrotate = valv;
    }

}
