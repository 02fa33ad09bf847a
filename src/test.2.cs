/*
 * Unity component with a GameObject field and empty Start and Update.
 */
using UnityEngine;

public class test : MonoBehaviour {
    public GameObject text;
    void Start ()
    {
    }
    
	void Update () {
	
	}
}
