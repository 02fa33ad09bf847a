/*
 * Shows a loading bar while a scene loads asynchronously. StartLoad enables the component so
 * Update copies Progress to the slider each frame. LoadingScene starts LoadingAnim, which maps the
 * startup animation onto 0 to 40 percent, and begins loading with activation held back. Once the
 * bar reaches 40 and the load is nearly done, it steps the bar towards about 90 and allows
 * activation. LoadUI then counts the bar up to 99 and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class StartLoading : MonoBehaviour
{
    public AsyncOperation op;
    public UISlider loadSlider;
    private int displayProgress;
    private float Progress;

    /// <summary>
    /// 播放游戏界面的动画
    /// </summary>
	Animator anim;
	void Awake()
	{
		// The component stays off until StartLoad, so the slider is not driven before loading
		// begins.
		enabled = false;
	}
	void Update()
	{
		loadSlider.value = Progress;
	}
	public void StartLoad(string scene)
	{
		enabled = true;
		StartCoroutine(LoadUI(scene));
	}
	IEnumerator LoadUI(string scene)
	{
        //加载到(0.5f-0.9f) n_displayProgress可以用来计算padingtime的值
        yield return LoadingScene(scene);
        //加载到99;
        yield return new WaitForEndOfFrame();
		float curprogress = Progress;
		// Continues from just above the current value: from 0.89 it starts at 90 and steps one per
		// frame up to 99.
		int displayProgress = (int)(curprogress * 100) + 1;
		while (displayProgress < 99)
		{
			displayProgress++;
			Progress = (displayProgress) / 100f;
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
    }

	IEnumerator LoadingAnim(){
        loadSlider.value = 0;
		Progress = 0;
		//当前进度
		float curprogress = 0;
		float normalizedTime = 0;
		int totalProgress = 40;
		displayProgress = (int)(curprogress * 100) + 1;
		if(anim==null)
			anim = loadSlider.transform.parent.FindChild ("eff_qidongyemian").GetComponentInChildren<Animator> ();
		string animString = anim.GetCurrentAnimatorClipInfo (0)[0].clip.name;
		anim.Play (animString, 0, normalizedTime);
		yield return new WaitForEndOfFrame ();
		// Progress follows the clip: a normalizedTime of 0.5 gives 20, which is 0.2.
		while (normalizedTime < 1){
			normalizedTime = anim.GetCurrentAnimatorStateInfo (0).normalizedTime;
			displayProgress = (int)(totalProgress * Mathf.Min(normalizedTime, 1));
			Progress = (displayProgress) / 100f;
            yield return new WaitForEndOfFrame();
        }
        //动画结束加载到0.4
        Progress = totalProgress / 100f;
    } 

    public IEnumerator LoadingScene(string scene)
    {
        /// <summary>
        /// 动画加载
        /// </summary>
		StartCoroutine (LoadingAnim ());
        /// <summary>
        /// 异步加载场景
        /// </summary>

        /// <summary>
        /// displayProgress 0.4
        /// </summary>
		//目标进度
		int toProgress =50;
		int p_displayProgress = displayProgress;
		int n_displayProgress = 0;
		op = Application.LoadLevelAsync(scene);
		// Unity holds the load near 0.9 progress until activation is allowed, so the loop below
		// can finish the bar first.
		op.allowSceneActivation = false;
		while (n_displayProgress < toProgress){
			// While the animation phase is below 0.4, the last value seen is kept as the base for
			// the next phase.
			if (Progress < 0.4f){
				p_displayProgress = (int)(Progress * 100);
                yield return new WaitForEndOfFrame();
            }
			else{
                // Waits until the load reports at least 0.88 before advancing the bar.
                if (op.progress < 0.88f)
                {
                    yield return new WaitForEndOfFrame();
                    continue;
                }
				// Adds 2 per frame until 50 has been added; from a base of 39 the bar goes 41, 43
				// and on to 89.
				n_displayProgress += 2;
                displayProgress = p_displayProgress + n_displayProgress;
				Progress = (displayProgress) / 100f;
                yield return new WaitForEndOfFrame();
            }		
		}
		op.allowSceneActivation = true;
    }
   

}
