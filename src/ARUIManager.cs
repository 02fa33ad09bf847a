/*
 * Sets up the AR scene's three buttons. Back shows the loading UI and calls
 * SceneManger.LoadLastScene, while download and urlobj each open an external page.
 */
using UnityEngine;

public class ARUIManager : MonoBehaviour {
    public GameObject back, download, urlobj;
	// Use this for initialization
	void Start () {
        back.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
        {
            Loading.Instance.dispatchLoadingUI(true);//AR切换道下个场景的Loading
            SceneManger.LoadLastScene();
        }));
        download.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
        {
            Application.OpenURL("http://www.gameapp.example/down.php");
        }));
        urlobj.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate ()
        {
            Application.OpenURL("https://shop.gameapp.example/index.htm");
        }));
        // The first child of each link button reuses its parent's onClick list, so a click on
        // either one opens the same page.
        urlobj.transform.GetChild(0).GetComponent<UIButton>().onClick = urlobj.GetComponent<UIButton>().onClick;
        download.transform.GetChild(0).GetComponent<UIButton>().onClick = download.GetComponent<UIButton>().onClick;
        // Hides the loading UI once all handlers are attached.
        Loading.Instance.dispatchLoadingUI(false);
    }
}
