/*
 * Binds an AnsUIData to an icon: it parents the icon under the given transform, sizes its
 * RectTransform and BoxCollider from the icon's width and height, places it from the grid indices,
 * and loads a sprite from a path built from the url's last segment, the name and the size.
 */
using UnityEngine;

public class AnsUIBehavior : AnsUIBaseBehavior
{
    public AnsUIBehavior()
    {
    }

    public void Initional(AnsUIData data, Transform Tran)
    {
        ansUIData = data;
        float width = (int) data.Icon.GetValue("width");
        float height = (int) data.Icon.GetValue("height");
        float xlen = data.PosXIndex;
        float ylen = data.PosYIndex;
        string name = (string) data.Icon.GetValue("Name");
        transform.SetParent(Tran);
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        // This offsets to the icon's centre. With width 2 and xlen 1, x is 1, so local x is -0.5;
        // with height 2 and ylen 1, y is -1, so local y is 0.5.
        float x = width / 2 + xlen - 1;
        float y = -(height / 2 + ylen - 1);
        transform.localPosition = new Vector3(x - 1.5f, y + 1.5f);
        string url = (string) data.Icon.GetValue("url");
        // Takes the text after the last "/"; with no "/", the index is -1 and the whole url is
        // kept.
        int index = url.LastIndexOf("/");
        string kaid = url.Substring(index + 1, url.Length - 1 - index);
        string icon = "ARka_20170815/ARka_" + kaid + "/ARka_" + kaid + "_" + name + "_" + (int) width + "X" + (int) height;
        gameObject.name = icon;
        Sprite sprite = Resources.Load<Sprite>(icon);
        transform.GetComponent<UnityEngine.UI.Image>().sprite = sprite;
        GetComponent<BoxCollider>().size = new Vector3(width, height, 0.01f);
    }
}
