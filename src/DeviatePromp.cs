/*
 * Moves a point into the camera's space, scales it onto the plane 100 units ahead, and tests it
 * against the half-widths that the two angles give there. For example, angleX 45 gives limitX =
 * tan 45° × 100 = 100, so local (3, 0, 2) projects to x 150 and deviates.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 偏移检测：点是否超出相机视线左右 angleX 度、上下 angleY 度的范围，
/// 并把相机坐标系下距离 100 处应保持的位置交给回调
/// </summary>
public class DeviatePromp
{
    private float angleX;
    private float angleY;

    public DeviatePromp(float angleX, float angleY)
    {
        this.angleX = angleX;
        this.angleY = angleY;
    }

    /// <param name="addX">左右范围的额外角度</param>
    /// <param name="addY">上下范围的额外角度</param>
    public bool isDeviate(Transform cam, Vector3 point, float addX, float addY, UnityAction<object> call)
    {
        Vector3 local = cam.InverseTransformPoint(point);
        float limitX = Mathf.Tan((angleX + addX) * Mathf.Deg2Rad) * 100;
        float limitY = Mathf.Tan((angleY + addY) * Mathf.Deg2Rad) * 100;
        float z = Mathf.Max(local.z, 0.001f);
        float x = local.x / z * 100;
        float y = local.y / z * 100;
        // A point at or behind the camera always deviates; z is floored at 0.001 only so that the
        // division stays finite.
        bool deviate = local.z <= 0 || Mathf.Abs(x) > limitX || Mathf.Abs(y) > limitY;
        if (call != null)
        {
            // The callback gets the projection clamped to the limits at z 100, whether the point
            // deviated or not.
            call(new Vector3(Mathf.Clamp(x, -limitX, limitX), Mathf.Clamp(y, -limitY, limitY), 100));
        }
        return deviate;
    }
}
