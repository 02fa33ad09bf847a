/*
 * Turns this transform to face along the camera's forward and slides it along its starting
 * direction from the world origin. Start records the unit direction of the start position and the
 * root's distance from the origin. While the camera looks into that half-space, each Update places
 * the object at that distance divided by the sine of the angle between the two directions.
 */
using UnityEngine;
public class ImageDir : MonoBehaviour {
	public Transform CAM;
    public Transform m_transform;
    public Transform canvas;
    public float dis;
    public Vector3 vecnor;

    void Start()
    {
        CAM = Camera.main.transform;
        m_transform = transform;
        canvas = m_transform.root;
        vecnor = m_transform.position.normalized;

        dis = Vector3.Distance(canvas.position,Vector3.zero);
    }

    void Update()
    {
        m_transform.forward = CAM.forward;

        if (Vector3.Dot(CAM.forward,vecnor)>=0)
        {
            var vR = Mathf.Sin( Vector3.Angle(vecnor,CAM.forward) * Mathf.Deg2Rad);
            // A zero sine would divide by zero, so the object is placed at dis along the camera's
            // forward instead.
            m_transform.position =vR==0? CAM.forward * dis: (dis / vR)*vecnor;
        }
        //不可以直接赋值，看到方向与顶点弧度去计算大小
	}
}
