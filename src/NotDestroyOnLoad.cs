/*
 * Keeps the GameObject it is attached to alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class NotDestroyOnLoad : MonoBehaviour
{

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
