/*
 * Plays a prop effect that travels from a clicked object toward the shared end point. Play needs
 * at least two transforms. It spawns a copy, places it with the first and second transforms, and
 * then hands the second's position and the end point to SetInstantiateCom. With fewer than two
 * transforms it spawns nothing and returns null.
 */
using UnityEngine;
 

public class ClickPropEffect : PropEffect
{
    protected Camera Cam;
    public ClickPropEffect(GameObject effectobj, Transform Trans, Transform _endpoint, Camera cam)
        : base(effectobj, Trans, _endpoint)
    {
        this.Cam = cam;
    }

    public override GameObject Play(params Transform[] Trans)
    {
        if (Trans.Length >= 2)
        {
            var scl = Trans[0];
            var ecl = Trans[1];
            var effec = InstantiateObj();
            effec.SetActive(true);
            SetInstantiateTranform(effec, scl, ecl);

            var EndV = Cam.WorldToScreenPoint(endpoint.position);
            EndV.z = Vector3.Distance(effec.transform.position, Camera.main.transform.position);
            var tempEndPos = Camera.main.ScreenToWorldPoint(EndV);

            SetInstantiateCom(effec, ecl.position, endpoint.position);
            return effec;
        }
        return null;
    }
}
