using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Debug.Log ("awake");
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("start");
	}

	IEnumerator Testt(){
		yield return new WaitForSeconds (1f);
		Debug.Log ("Test");
	}
	// Update is called once per frame
	void Update () {
	
	}


	public void Open()
	{
		StartCoroutine ("Testt");
		HideTest ();
	}

	void HideTest()
	{
		Debug.Log ("hide");
	}
}
