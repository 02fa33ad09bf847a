using UnityEngine;
using UnityEngine.UI;


public class SortUIBehavior : MonoBehaviour
{
    public string obj;

    void Start()
    {
       gameObject.GetComponent<Toggle>().onValueChanged.AddListener(ToggerValueChnage);
        ToggerValueChnage(GetComponent<Toggle>().isOn);
    }

    void ToggerValueChnage(bool ison)
    {
        if (ison)
        {

        }

    }

}
