/*
 * A pooled effect that also sends each instance along a path. It keeps a fixed end point, and on
 * Play it gives the start position and that end position to a PropEffectUIBehavoir on the
 * instance.
 */
using UnityEngine;

public class PropEffect:AnsEffect
{
    protected Transform endpoint;
    public PropEffect(GameObject effectobj, Transform Trans,Transform _endpoint)
        : base(effectobj, Trans)
    {
        endpoint = _endpoint;
    }
    public override GameObject Play(params Transform[] Trans)
    {        
        // Two or more transforms are accepted and extras are ignored, whereas the base accepts
        // exactly two.
        if(Trans.Length>=2)
        {
            Transform parent = Trans[0];
            Transform pos = Trans[1];
            GameObject ef = InstantiateObj();
            // Here the instance is activated before it is placed, the reverse of the base order.
            ef.SetActive(true);
            SetInstantiateTranform(ef, parent, pos);
            // The positions travel as boxed Vector3 values and are cast back in SetInstantiateCom.
            // The end point is read at play time, so moving it changes the paths of later plays.
            SetInstantiateCom(ef, pos.position,endpoint.position);
            return ef;
        }
        return null;
    }
    protected override void SetInstantiateCom(GameObject go, params object[] data)
    {
        PropEffectUIBehavoir com = go.GetComponent<PropEffectUIBehavoir>();
        if(com==null)
        {
            com = go.AddComponent<PropEffectUIBehavoir>();
        }
        com.anseffect = this;
        // The path is set only when both positions arrive; a call with fewer arguments leaves the
        // behaviour's existing path as it was.
        if (data.Length >= 2)
        {
            Vector3 startpos = (Vector3)data[0];
            Vector3 endpos = (Vector3)data[1];
            com.SetPath(startpos, endpos);
        }
    }

    public override void Stop(GameObject go)
    {
        base.Stop(go);
    }
}
