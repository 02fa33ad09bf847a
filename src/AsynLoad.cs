/*
 * Loads a scene through an intermediate scene named Loading. LoadScene stores the target in a
 * static field and switches to Loading, and then Start on an instance of this component loads the
 * target in the background with activation held back. The coroutine drives the Loading.Instance
 * progress bar and lets the scene activate after the shown progress has been pushed far enough.
 */
using UnityEngine ;
using System.Collections ;

public class AsynLoad : MonoBehaviour {

	public AsyncOperation op ;
	public static string LoadingName;
	public float prog;
	int displayProgress;


	void Start () {
		Resources.UnloadUnusedAssets();
		StartCoroutine(StartLoading(LoadingName));
	}

	public static void LoadScene(string name)
	{
		LoadingName = name;
		Application.LoadLevel("Loading");
	}
	public IEnumerator StartLoading(string scene)
	{
		int toProgress = 55;
		int p_displayProgress=displayProgress;
		int n_displayProgress = 0;

		op = Application.LoadLevelAsync(scene);
		// While activation is held, op.progress stops at 0.9.
		op.allowSceneActivation = false ;

		while (n_displayProgress < toProgress)
		{
			prog = op.progress;
			// The bar value is sampled as a base while it is under 0.4, so the base is at most 39.
			// Once loading reaches 0.9, each frame adds 2, and after 28 frames the display is base
			// plus 56, for example 39 becomes 95.
			if (Loading.Instance.Progress<0.4f)
			{
				p_displayProgress = (int)(Loading.Instance.Progress * 100);
				yield return new WaitForEndOfFrame();
			}
			else if (prog >= 0.9f)
			{
				n_displayProgress += 2;
				displayProgress = p_displayProgress + n_displayProgress;

				Loading.Instance.SetLoadProgress(displayProgress / 100f);
				yield return new WaitForEndOfFrame();
			}
			else
			{
				yield return new WaitForEndOfFrame();
			}
		}

		yield return new WaitForSeconds(0.2f);
		op.allowSceneActivation = true;
	}
}
