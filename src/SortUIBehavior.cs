/*
 * Listens to this object's Toggle and also runs the handler once at Start with the current state,
 * so the initial state and later changes take the same path.
 */
using UnityEngine;
using UnityEngine.UI;


public class SortUIBehavior : MonoBehaviour
{
    public string obj;

    void Start()
    {
       gameObject.GetComponent<Toggle>().onValueChanged.AddListener(ToggleValueChange);
        ToggleValueChange(GetComponent<Toggle>().isOn);
    }

    void ToggleValueChange(bool ison)
    {
        if (ison)
        {

        }

    }

}
