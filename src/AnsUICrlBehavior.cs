/*
 * Drives the answer-flow panels from events. "CurrentQuestionInfo" stores two audio names, opens
 * the start panel after 1 s and plays the question audio 1 s later. "AddGradeEvent" shows the
 * grade panel, or hides it and calls InitQuestion when the data is null. "AnsEnd" shows the failed
 * panel on null and the win panel after 1.5 s otherwise. The replay button replays the audio only
 * in the Answering, Pause or Init states.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnsUICrlBehavior : UIBase
{
    public GameObject StartUIObj;

    public GameObject AddGradeUIObj;

    public GameObject FailedUIObj;

    public GameObject WinedUIObj;

    public GameObject RePlaybtn;

    public AnsUICrlBehavior() { }
    private GameFacade GSM;

    private AudioSource qaudio;

    /// <summary>
    /// Holds [0] the question clip name and [1] the follow-up clip name, where "0" means no
    /// follow-up.
    /// </summary>
    ArrayList questionaudios;
    public override void m_Start()
    {
        GSM = GameFacade.Instance;
        GSM.registerEvent("AddGradeEvent", AddGradeUI);
        GSM.registerEvent("CurrentQuestionInfo", ShowStartInfo);
        GSM.registerEvent("AnsEnd", AnsFinishUI);
        qaudio = transform.FindChild("QuestionAudio").GetComponent<AudioSource>();

        RePlaybtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(PlayQAudio));
    }

    private void ShowStartInfo(object data)
    {
        StartCoroutine(ShowStart(data));
    }

    /// <summary>
    /// Reads indexes 4 and 5 for audio, then hands the whole array to AnsStartUIBehavior, which
    /// reads indexes 0 to 3.
    /// </summary>
    IEnumerator ShowStart(object data)
    {
        var array = (ArrayList) data;
        var queclip = (string) array[4];
        var norclip = (string) array[5];
        if (questionaudios == null)
        {
            questionaudios = new ArrayList();
        }
        questionaudios.Clear();
        questionaudios.Add(queclip);
        questionaudios.Add(norclip);
        yield return new WaitForSeconds(1);
        StartUIObj.SetActive(true);
        StartUIObj.GetComponent<AnsStartUIBehavior>().ShowStartInfo(data);
        yield return new WaitForSeconds(1);
        StartCoroutine(PlayAudio());
    }

    private void AddGradeUI(object data)
    {
        // The empirical info is dispatched on both branches before the panel is updated.
        GSM.dispatchEvent("ShowEmpiriticalInfo", new object[] {GSM.GetEmpirical()});
        if (data != null)
        {
            var array = (ArrayList) data;
            AddGradeUIObj.SetActive(true);
            // Element 0 must be an EmpData; its Grade is forwarded with "ShoWGradeInfo".
            var expdata = (EmpData) array[0];
            AddGradeUIObj.GetComponent<AddGradeUIBeahavior>().ShowInfo(array);
            Debug.Log("data != null");
            GSM.dispatchEvent("ShoWGradeInfo", new object[] {expdata.Grade});
        }
        else
        {
            Debug.Log("InitSystem");
            AddGradeUIObj.SetActive(false);
            GameFacade.Instance.InitQuestion();
        }
    }

    void AnsFinishUI(object data)
    {
        if (data == null)
        {
            FailedUIObj.SetActive(true);
        }
        else
        {
            StartCoroutine(ShowWin(data));
        }
    }

    IEnumerator ShowWin(object data)
    {
        yield return new WaitForSeconds(1.5f);
        var idata = (RewardData) data;
        // The value goes through float and is then truncated to int for display.
        var EMPValue = (float) idata.EmpiricalValue;
        var star = idata.Star;
        var timer = idata.Timer;
        WinedUIObj.SetActive(true);
        WinedUIObj.GetComponent<AnsWniUIBehavoir>().ShowWinInfo((int) EMPValue, (int) star, timer, idata.Qdcount);
    }
    

    private void PlayQAudio()
    {
        if (GSM.gameState.GetState() == AnsState.Answering || GSM.gameState.GetState() == AnsState.Pause ||
            GSM.gameState.GetState() == AnsState.Init)
            StartCoroutine(PlayAudio());
    }

    /// <summary>
    /// Plays a fixed intro clip, then the question clip, then the follow-up clip, waiting each
    /// clip's length and unloading the previous clip. Clips load from
    /// "questionaudio/&lt;name&gt;_yin", and nothing plays if the intro clip fails to load.
    /// </summary>
    IEnumerator PlayAudio()
    {
        string quesionaudio = string.Empty;
        string normalaudio = string.Empty;
        // Empty names are used when fewer than two names are stored.
        if (questionaudios != null && questionaudios.Count == 2)
        {
            quesionaudio = (string) questionaudios[0];
            normalaudio = (string) questionaudios[1];
        }

        AudioClip faudioclip = Resources.Load<AudioClip>("questionaudio/" + "qingzhaochu" + "_yin");
        AudioClip qaudioclip = Resources.Load<AudioClip>("questionaudio/" + quesionaudio + "_yin");
        AudioClip naudioclip = normalaudio == "0" ? null : Resources.Load<AudioClip>("questionaudio/" + normalaudio + "_yin");
        if (faudioclip != null)
        {
            qaudio.clip = faudioclip;
            qaudio.Play();
            yield return new WaitForSeconds(faudioclip.length);
            if (qaudioclip != null)
            {
                qaudio.clip = qaudioclip;
                qaudio.Play();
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

    public override void Dispose()
    {
    }
}
