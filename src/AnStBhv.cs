/*
 * Runs the start screen of each question. On the Nextqd callback it shows the question's position,
 * text and answer count, plays its voice clips, sends the answer count to ID 2700, and then counts
 * down from timer seconds. When the countdown reaches zero or the start button is pressed,
 * StartAns hides the panel and calls IAnsStartHandle.AnsStart, unless an EndAllqd or Failedqd
 * callback has set ansOver. Update only does work while the component is enabled: ShowInfo turns
 * it on and the countdown turns it off.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using COD;

public class AnStBhv : BaseBhv
{
	public GameObject title;
	public GameObject index;
	public GameObject content;
	public GameObject anscount;
	public GameObject startbtn;
	/// <summary>
	/// Countdown length in seconds; ShowInfo copies it into leftSeconds and drops any fraction.
	/// </summary>
	public float timer = 10;

    public GameObject timetxt;

    public GameObject mContainer;

    public GameObject RePlaybtn;
    int leftSeconds = 10;
	/// <summary>
	/// Time.time at which the next one-second tick is due.
	/// </summary>
	float nextTickTime = 10;

	bool Starttiming = false;
	/// <summary>
	/// Set by the EndAllqd and Failedqd callbacks and cleared by Nextqd; while it is set, StartAns
	/// does not start answering.
	/// </summary>
	bool ansOver = false;

    #region 开始答题特效

    public AudioClip normalclip;
    public AudioClip endclip;

    AudioSource taudio;
    AudioSource qaudio;
    #endregion

    #region 传入参数

    IAnsStartHandle ansStart = null;

    ArrayList questionaudios = null;

    #endregion


    protected override void InitSub(params object[] data)
    {
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i].IsEqualInterface("IAnsStartHandle"))
                {
                    ansStart = (IAnsStartHandle)data[i];
                }
                else if (data[i].IsEqualInterface("IBhvHandle"))
                {
                    continue;
                }
            }
        }
        RePlaybtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
        {

            // Replays the prompt clip and the current question's clips that ShowInfo stored in
            // questionaudios.
            StartCoroutine(PlayAudio());
        }));
        ///添加一个问题展示
        CallBehavoirMethod(2100, null, AnsStaus.Nextqd, new UnityAction<object>((object obj) =>
        {
            ansOver = false;
            UpdateInfo(obj);
        }));
        ///答题结束（全部答完或失败）后倒计时不再启动答题
        UnityAction<object> over = (object obj) => { ansOver = true; };
        CallBehavoirMethod(2100, null, AnsStaus.EndAllqd, over);
        CallBehavoirMethod(2100, null, AnsStaus.Failedqd, over);
    }



    protected override void Awake()
    {
        base.Awake();
        qaudio = transform.FindChild("QuestionAudio").GetComponent<AudioSource>();
        taudio = mContainer.transform.FindChild("TimmingAudio").GetComponent<AudioSource>();
        startbtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StartAns));
        ///等待分配答案验证器
        this.enabled = false;
        // Shows the starting value of leftSeconds, which is 00:10 with the default.
        this.SetTime(leftSeconds);
    }

    void Update()
    {
        // Ticks at most once per Update call, and each tick schedules the next one a second after
        // the current time, so a long frame does not make up for missed seconds. ShowInfo sets
        // nextTickTime about five seconds before timing starts, so with timer 10 the display drops
        // to 00:09 on the first Update after Starttiming becomes true.
        if (Starttiming && Time.time >= this.nextTickTime)
        {
            this.nextTickTime = Time.time + 1;
            this.leftSeconds--;
            SetTime(leftSeconds);
            // At zero the component disables itself, and StartAns runs 0.4 seconds later through
            // Invoke by name, so renaming StartAns would silently stop this call.
            if (leftSeconds <= 0f)
            {
                this.enabled = false;
                Starttiming = false;
                this.Invoke("StartAns", 0.4f);
                return;
            }
            else if (leftSeconds <= 1)
            {
                taudio.clip = endclip;
            }
            else
            {
                taudio.clip = normalclip;
            }
            taudio.Play();
        }


    }
    /// <summary>
    /// 启动答题
    /// 启动计时
    /// 发送
    /// </summary>
    /// <param name="data"></param>
    public override void UpdateInfo(params object[] data)
    {
        // Only data[0] is used, and it must be the ArrayList sent by the Nextqd callback.
        StartCoroutine(ShowInfo(data[0]));
    }

    IEnumerator ShowInfo(object data)
    {
        // Expected layout: [0] question count, [1] current index starting at 1, [2] question text,
        // [3] answer count, [4] question clip name, [5] second clip name, or "0" for none.
        ArrayList array = (ArrayList)data;
        string queclip = (string)array[4];
        string norclip = (string)array[5];
        if (questionaudios == null)
        {
            questionaudios = new ArrayList();
        }
        questionaudios.Clear();
        questionaudios.Add(queclip);
        questionaudios.Add(norclip);
        int qcount = (int)array[0];
        int qindex = (int)array[1];
        string info = (string)array[2];
        int acount = (int)array[3];

      

        // Reset here, before the waits below; Update explains how this affects the first tick.
        nextTickTime = Time.time + 1;
        leftSeconds = (int)timer;

        SetqindexState(qcount, qindex);
        index.transform.parent = title.transform.GetChild(qindex - 1);
        content.GetComponent<UILabel>().text = info + " ";
        anscount.GetComponent<UILabel>().text = "X" + acount.ToString();
        // The sequence is: wait 1 s, show the panel, wait 1 s, start the audio and send the answer
        // count, wait 3 s, then start the timer, about five seconds in all.
        yield return new WaitForSeconds(1f);
        mContainer.SetActive(true);
        yield return new WaitForSeconds(1f);
        StartCoroutine(PlayAudio());
        SetTime(leftSeconds);
        ///生成答案
        CallBehavoirMethod(2700, null, new ArrayList() { info, acount, acount });
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(3f);
        taudio.clip = normalclip;
        taudio.Play();
        Starttiming = true;
        this.enabled = true;
    }

    void SetqindexState(int qcount, int qindex)
    {
        // Icons below qcount are shown with state 2 before the current one, 1 for the current one
        // and 0 after it; icons at or beyond qcount are hidden. For qcount 5 and qindex 3 this
        // gives 2, 2, 1, 0, 0, with the fifth icon marked last.
        for (int i = 0; i < title.transform.childCount; i++)
        {
            GameObject qicon = title.transform.GetChild(i).gameObject;
            if (i < qcount)
            {
                qicon.SetActive(true);
                ASAnsCUIBehavoir icon = qicon.GetComponent<ASAnsCUIBehavoir>();
                if (i == qindex - 1)
                {
                    icon.SetState(1);
                    index.transform.parent = title.transform.GetChild(i);
                    // Places the index marker under the current icon at a fixed local x of -3.3,
                    // keeping its y and z.
                    index.transform.localPosition = new Vector3(-3.3f, index.transform.localPosition.y, index.transform.localPosition.z);
                }
                else if (i < qindex - 1)
                {
                    icon.SetState(2);
                }
                else
                {
                    icon.SetState(0);
                }
                if (i == qcount - 1)
                {
                    icon.IsLast(true);
                }
                else
                {
                    icon.IsLast(false);
                }
            }

            else
            {
                qicon.SetActive(false);
            }

        }
        // Re-lays out the grid after icons have been shown or hidden.
        title.GetComponent<UIGrid>().Reposition();
    }

    void StartAns()
    {
        // Reached both from the start button and from the countdown through Invoke.
        Starttiming = false;
        if (!ansOver) ansStart.AnsStart();
        Resources.UnloadUnusedAssets();
        mContainer.SetActive(false);
    }


    void SetTime(int seconds)
    {
        int min = seconds / 60;
        // Splits the seconds into two-digit minutes and seconds, so 75 gives 01:15 and 9 gives
        // 00:09.
        int sec = min == 0 ? (seconds % 60) : (seconds - min * 60);
        int minTens = min / 10;
        int minOnes = minTens > 0 ? min % 10 : min;
        int secTens = sec / 10;
        int secOnes = secTens > 0 ? sec % 10 : sec;
        this.timetxt.GetComponent<UILabel>().text = (minTens).ToString() + (minOnes) + ":" + (secTens).ToString() + (secOnes);

    }

    IEnumerator PlayAudio()
    {
        string quesionaudio = string.Empty;
        string normalaudio = string.Empty;
        // If the count is anything other than 2, both names stay empty and the question clip path
        // becomes questionaudio/_yin.
        if (questionaudios.Count == 2)
        {
            quesionaudio = (string)questionaudios[0];
            normalaudio = (string)questionaudios[1];
        }
        // Clips are loaded from Resources at questionaudio/<name>_yin; a second clip name of "0"
        // means there is no second clip.
        AudioClip faudioclip = Resources.Load<AudioClip>(@"questionaudio/qingzhaochu_yin");
        AudioClip qaudioclip = Resources.Load<AudioClip>(@"questionaudio/" + quesionaudio + "_yin");
        AudioClip naudioclip = normalaudio == "0" ? null : Resources.Load<AudioClip>(@"questionaudio/" + normalaudio + "_yin");
        // Everything depends on the fixed prompt clip: if it fails to load, neither question clip
        // plays.
        if (faudioclip != null)
        {
            qaudio.clip = faudioclip;
            qaudio.Play();
            yield return new WaitForSeconds(faudioclip.length);
            if (qaudioclip != null)
            {
                qaudio.clip = qaudioclip;
                qaudio.Play();
                // Each clip is unloaded only after the next one has started, and each wait lasts
                // the clip's length, so the clips play back to back.
                Resources.UnloadAsset(faudioclip);
                yield return new WaitForSeconds(qaudioclip.length);

            }


            yield return new WaitForEndOfFrame();
            if (naudioclip != null)
            {
                qaudio.clip = naudioclip;
                qaudio.Play();
                Resources.UnloadAsset(qaudioclip);
                yield return new WaitForSeconds(naudioclip.length);
                Resources.UnloadAsset(naudioclip);
            }

        }


        yield return new WaitForEndOfFrame();
    }
}
