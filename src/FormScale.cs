/*
 * A lazily created singleton that shows or hides a panel only by toggling its GameObject; no
 * scaling or animation is involved.
 */
using UnityEngine;

/// <summary>
/// 面板的打开与关闭
/// </summary>
public class FormScale
{
    private static FormScale _instance;

    public static FormScale Instance
    {
        get
        {
            if (_instance == null) _instance = new FormScale();
            return _instance;
        }
    }

    public void OpenForm(Transform form)
    {
        form.gameObject.SetActive(true);
    }

    public void CloseForm(Transform form)
    {
        form.gameObject.SetActive(false);
    }
}
