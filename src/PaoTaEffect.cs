/*
 * A MonoBehaviour whose Start and Update are empty, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaoTaEffect : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
