/*
 * Indexes the Text components on a rank row's direct children by child name, so callers can set
 * each text by that name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RankITemBehavior : MonoBehaviour {
	public Dictionary<string, Text> showtxt = new Dictionary<string, Text>();
	// Use this for initialization
	void Start () {
		for(int i=0;i<transform.childCount;i++){
			Text _txt = transform.GetChild (i).GetComponent<Text> ();
			if (_txt != null)
				showtxt [transform.GetChild (i).name] = _txt;
		}
	}
	
	public void UpdateInfo (string _name,string info) {
		// Unknown names are ignored, and calls made before Start find an empty map.
		if (showtxt.ContainsKey (_name)) {
			showtxt [_name].text = info;
		}
	}
}
