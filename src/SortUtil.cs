/*
 * On Awake, gives each renderer that Formula.RegistorCom collects under this transform the
 * renderQueue value, skipping null renderers or materials.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SortUtil : UIBase {
	private List<Renderer> _renderers;
	public int renderQueue = 10;
	protected virtual void Awake() {
		_renderers = new List<Renderer>();
		Formula.RegistorCom<Renderer>(ref _renderers, transform, null);
		for (int i = 0; i < _renderers.Count; i++) {
			Renderer r = _renderers[i];
			if (r != null && r.material != null) {
				r.material.renderQueue = renderQueue;
			}
		}
	}
}
