/*
 * Unity component with empty Start and Update; it does nothing.
 */
using UnityEngine;


public class LevelLInit : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
