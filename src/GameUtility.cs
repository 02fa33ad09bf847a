/*
 * Looks up a relative path beneath an object at any depth. Transform.Find is tried on the object
 * itself first, then the same search runs in each child in order; the result is the first hit
 * depth-first, or null.
 */
using UnityEngine;

public class GameUtility
{
    /// <summary>
    /// 在物体下任意层级查找相对路径（如 "bg/labelAccount/account"）
    /// </summary>
    public static Transform FindDeepChild(GameObject obj, string path)
    {
        Transform found = obj.transform.Find(path);
        if (found != null) return found;
        for (int i = 0; i < obj.transform.childCount && found == null; i++)
        {
            found = FindDeepChild(obj.transform.GetChild(i).gameObject, path);
        }
        return found;
    }

    public static T FindDeepChild<T>(GameObject obj, string path) where T : Component
    {
        Transform found = FindDeepChild(obj, path);
        return found != null ? found.GetComponent<T>() : null;
    }
}
