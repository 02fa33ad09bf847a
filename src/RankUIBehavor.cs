/*
 * Hides the rank panel when its close button is clicked; the panel is deactivated, not destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RankUIBehavor : MonoBehaviour {
	public GameObject closebtn;

	void Start () {
		closebtn.GetComponent<Button> ().onClick.AddListener (closerank);
	}

	void closerank () {
		gameObject.SetActive(false);
	}
}
