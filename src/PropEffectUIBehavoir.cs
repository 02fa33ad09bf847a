/*
 * Flies a prop effect along a curved path in the parent's local space, from a start point to an
 * end point. When the flight finishes, Dispose sends GetPropEff with Pindex and then runs the base
 * disposal.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class PropEffectUIBehavoir : AnsEffectUIBehavoir
{
    protected int Pindex;
    public void SetPath(Vector3 StartPoint, Vector3 EndPoint)
    {
        StartCoroutine(Play(StartPoint, EndPoint));

    }
    /// <summary>
    /// Holds three points reused between plays: start, a raised midpoint and end.
    /// </summary>
    Vector3[] path;
    IEnumerator Play(Vector3 StartPoint, Vector3 EndPoint)
    {
        if (path == null)
        {
            path = new Vector3[3];
        }
        path[0] = transform.parent.InverseTransformPoint(StartPoint);
        path[2] = transform.parent.InverseTransformPoint(EndPoint);
        // The midpoint's local y is replaced by a tenth of the world distance. For example, points
        // 20 units apart give a control point halfway along at y 2.
        float dper4 = Vector3.Distance(StartPoint, EndPoint) / 10;

        Vector3 cvec = (path[2] - path[0]) * 0.5f;
        Vector3 cpos = path[0] + cvec;

        cpos.y = dper4;

        path[1] = cpos;


        // Motion begins after half a second. The tween lasts timer seconds along a Catmull-Rom
        // curve with linear ease, and on completion it calls Dispose.
        yield return new WaitForSeconds(0.5f);
        transform.DOLocalPath(path, timer, PathType.CatmullRom, PathMode.Full3D, 10,
            Color.red).SetEase(Ease.Linear).SetLoops(1, LoopType.Incremental).OnComplete(
            Dispose);
    }
    protected void Awake()
    {
        m_Start();
    }
    public override void Dispose()
    {
        // Pindex tells the GetPropEff listeners which prop the effect was for.
        if (GameFacade.Instance != null)//AR 模式没有 GameFacade
            GameFacade.Instance.dispatchEvent("GetPropEff", Pindex);
        base.Dispose();
    }
}
