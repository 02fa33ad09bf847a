/*
 * Global UI singleton that keeps one background music object and a mask collider, and runs delayed
 * callbacks. Awake registers Instance and starts the default clip; Facade.LoadScene calls
 * PlayBgMusic() before each scene change.
 */
using UnityEngine;
using System.Collections;

public class GlobalUIManager : BaseUIManager {

    public static GlobalUIManager Instance;
    public int levelIndex;
    public AudioClip bgClip;
    private GameObject bgMusic;
    private Collider col;
    void Awake()
    {
        Instance = this;
        m_Start();
        PlayBgMusic(bgClip);
        col = transform.FindChild("MaskCollider").GetComponent<BoxCollider>();
    }

    public void PlayBgMusic()
    {
        PlayBgMusic(bgClip);
    }
	public void PlayBgMusic(AudioClip clip)
	{
		// The music object is created from the bgMusicObj prefab on first use and reused after; a
		// clip already playing is left alone, so repeat calls do not restart it.
		if (bgMusic == null)
		{
            bgMusic = GameObject.Instantiate(Resources.Load<GameObject>("bgMusicObj"));
			bgMusic.transform.parent = transform;
			bgMusic.transform.localPosition = Vector3.zero;
		}
        AudioSource source = bgMusic.GetComponent<AudioSource>();
		if (source.clip != clip)
		{
			source.clip = clip;
			source.Play();
		}
		else if(source.isPlaying == false)
		{
			source.Play();
		}
	}

    //点击主动屏蔽全局UI的Collider
    public void ActiveAllUICollider()
    {
        col.enabled = false;
    }

    //取消主动屏蔽状态
    public void NotActveAllUICollider()
    {
        col.enabled = true;
    }

    //延时调用某个方法的函数
    public void StartIEMethod(float delay, UnityEngine.Events.UnityAction call)
    {
        StartCoroutine(IECall(delay, call));
    }
        
    IEnumerator IECall(float delay, UnityEngine.Events.UnityAction call)
    {
        // Negative delays are clamped to 0 and a null callback is skipped.
        yield return new WaitForSeconds(Mathf.Max(0, delay));
        if (call != null)
        {
            call();
        }
    }
}
