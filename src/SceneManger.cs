/// <summary>
/// 场景跳转：记住离开的场景，经由 Loading 场景加载
/// </summary>
public class SceneManger
{
    private static string lastScene;

    public static void LoadScene(string name)
    {
        // The current scene is remembered before leaving so that LoadLastScene can return to it;
        // the load itself goes through AsynLoad.
        lastScene = UnityEngine.Application.loadedLevelName;
        AsynLoad.LoadScene(name);
    }

    public static void LoadLastScene()
    {
        LoadScene(lastScene);
    }
}
