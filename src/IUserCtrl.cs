/*
 * An empty MonoBehaviour that adds no fields or behavior of its own.
 */
using UnityEngine;

public class IUserCtrl : MonoBehaviour
{
   
}
