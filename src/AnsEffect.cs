/*
 * Pools instances of one effect prefab. Play takes an idle instance or clones the prefab, places
 * it under a parent at a given transform, activates it and attaches a behaviour that points back
 * to this pool. Stop deactivates an instance, puts it back on the idle list and moves it under the
 * pool root. The audio overload also plays a clip when the instance has an AudioSource.
 */
using UnityEngine;
using System.Collections;

public class AnsEffect
{
	/// <summary>
	/// Holds inactive instances ready for reuse; Stop's Contains check keeps each instance in the
	/// list at most once.
	/// </summary>
	protected ArrayList effectHide;
	protected GameObject _effectobj;
    protected Transform root;
	public AnsEffect (GameObject effectobj,Transform Trans)
	{
		effectHide = new ArrayList ();
		_effectobj = effectobj;
        root = Trans;
	}

	public virtual GameObject Play(params Transform[] Trans)
	{
		// Exactly two transforms are needed, the parent and then the position source; any other
		// count returns null and leaves the pool untouched.
		if (Trans.Length == 2) 
		{
			Transform parent = Trans [0];
			Transform pos = Trans [1];
			GameObject ef = InstantiateObj ();
			SetInstantiateTranform (ef, parent, pos);
			ef.SetActive (true);
			SetInstantiateCom (ef);
			return ef;
		}
		return null;
	}
	public virtual GameObject Play(Transform Trans, AudioClip clip)
	{
		// The same transform serves as parent and position source, so the effect becomes its child
		// at its position and rotation.
		GameObject obj = Play (new Transform[]{Trans,Trans});
		if (obj == null)
			return null;
		AudioSource au = obj.GetComponent<AudioSource> ();
		if (au!=null) {
			au.clip = clip;
			au.Play ();
		}
		return obj;
	}

	public virtual void Stop(GameObject go)
	{
		go.SetActive (false);
		// Without this check, calling Stop twice would queue one instance twice, and two later
		// Play calls would get the same object.
		if (!effectHide.Contains (go)) 
		{
			effectHide.Add (go);
            go.transform.SetParent(root);
		}
	}

	protected virtual GameObject InstantiateObj()
	{
		GameObject go;
		if (effectHide.Count > 0) 
		{
            // The instance at the front of the idle list is reused first.
            go = (GameObject)effectHide[0];
            effectHide.Remove(go);
		}
		else
        {
            go = GameObject.Instantiate(_effectobj);
        }
        return go;
	}
	protected virtual void SetInstantiateCom(GameObject go,params object[] data)
	{
        AnsEffectUIBehavoir com = go.GetComponent<AnsEffectUIBehavoir>();
		if (com == null)
			com = go.AddComponent<AnsEffectUIBehavoir> ();
		com.anseffect = this;
	}
	protected virtual void SetInstantiateTranform(GameObject go,Transform TParent,Transform TPos)
	{
        // Reparenting is skipped when the instance is already under this parent.
        if (go.transform.parent != TParent)
        {
            go.transform.parent = TParent;
        }
        go.transform.position = TPos.position;
		go.transform.rotation = TPos.rotation;
		// Scale is reset to one after reparenting, because the parent setter keeps world scale by
		// changing the local scale.
		go.transform.localScale = Vector3.one;
	}
}
