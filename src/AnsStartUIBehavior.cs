/*
 * Runs the pre-question panel and its countdown. ShowStartInfo fills the progress icons and
 * labels, waits 3 s, then starts ticking. Update counts down once a second with a tick sound and
 * calls StartAns when the count reaches zero. StartAns, which the start button can also trigger
 * early, dispatches "UpdateFashePosition", calls AnsStart and hides the panel.
 */
using System.Collections;
using UnityEngine;

public class AnsStartUIBehavior : MonoBehaviour
{
    public GameObject title;

    public GameObject index;

    public GameObject content;

    public GameObject anscount;

    public GameObject startbtn;

    public GameObject timetxt;

    /// <summary>
    /// Countdown length in seconds per question, truncated to int in ShowInfo.
    /// </summary>
    public float timer = 10;
    public AudioClip normalclip;

    public AudioClip endclip;

    private int leftSeconds = 10;
    /// <summary>
    /// Time.time at which the next tick is due.
    /// </summary>
    private float nextTickTime = 10;

    private bool Starttiming;

    private AudioSource taudio;

    private void Awake()
    {
        taudio = transform.FindChild("TimmingAudio").GetComponent<AudioSource>();
        startbtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(StartAns));
        // Update stays off until Init re-enables the component after 1 s.
        enabled = false;
        SetTime(leftSeconds);
        Invoke("Init", 1f);
    }

    private void Init()
    {
        enabled = true;
    }

    private void Update()
    {
        if (Starttiming && Time.time >= nextTickTime)
        {
            // The next tick is scheduled from the current time, so a late frame delays later ticks
            // instead of catching up.
            nextTickTime = Time.time + 1;
            leftSeconds--;
            SetTime(leftSeconds);
            // At zero the timer stops and answering starts 0.4 s later; the return skips
            // taudio.Play, so the final tick is silent.
            if (leftSeconds <= 0)
            {
                Starttiming = false;
                Invoke("StartAns", 0.4f);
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

    public void ShowStartInfo(object data)
    {
        StartCoroutine(ShowInfo(data));
    }

    IEnumerator ShowInfo(object data)
    {
        // Expected layout: [0] question count, [1] 1-based question index, [2] question text, [3]
        // answer count.
        ArrayList array = (ArrayList) data;
        int qcount = (int) array[0];
        int qindex = (int) array[1];
        string info = (string) array[2];
        int acount = (int) array[3];
        // This is set before the 3 s wait, so the first tick fires on the first Update after
        // Starttiming turns true. For example, shown at t=0, next tick is due at 1, and at t=3 it
        // fires at once.
        nextTickTime = Time.time + 1;
        leftSeconds = (int) timer;
        SetqindexState(qcount, qindex);
        index.transform.parent = title.transform.GetChild(qindex - 1);
        content.GetComponent<UILabel>().text = info + " ";
        anscount.GetComponent<UILabel>().text = "X" + acount.ToString();

        SetTime(leftSeconds);
        GameFacade.Instance.dispatchEvent("ShowQuestionInfo", new object[] {new ArrayList() {info, acount, acount}});
        Resources.UnloadUnusedAssets();
        yield return new WaitForSeconds(3);
        taudio.clip = normalclip;
        taudio.Play();
        Starttiming = true;
    }

    /// <summary>
    /// Shows the first qcount icons and hides the rest; the icon before index qindex-1 gets state
    /// 2, that index gets 1 and later ones get 0, and the last shown is flagged. For example,
    /// qcount 3 and qindex 2 give states 2, 1, 0.
    /// </summary>
    private void SetqindexState(int qcount, int qindex)
    {
        for (int i = 0; i < title.transform.childCount; i++)
        {
            var icon = title.transform.GetChild(i).gameObject;
            if (i < qcount)
            {
                icon.SetActive(true);
                var state = icon.GetComponent<ASAnsCUIBehavoir>();
                if (i == qindex - 1)
                {
                    state.SetState(1);
                    index.transform.parent = title.transform.GetChild(i);
                    index.transform.localPosition = new Vector3(-3.3f, index.transform.localPosition.y, index.transform.localPosition.z);
                }
                else if (i < qindex - 1)
                {
                    state.SetState(2);
                }
                else
                {
                    state.SetState(0);
                }

                if (i == qcount - 1)
                {
                    state.IsLast(true);
                }
                else
                {
                    state.IsLast(false);
                }
            }
            else
            {
                icon.SetActive(false);
            }
        }

        title.GetComponent<UIGrid>().Reposition();
    }

    private void StartAns()
    {
        Starttiming = false;
        GameFacade.Instance.dispatchEvent("UpdateFashePosition");
        GameFacade.Instance.AnsStart();
        Resources.UnloadUnusedAssets();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Formats seconds as mm:ss; for example, 75 gives "01:15" and 9 gives "00:09".
    /// </summary>
    private void SetTime(int seconds)
    {
        int min = (seconds) / 60;
        int sec = min == 0 ? seconds : seconds % 60;
        int minTens = min / 10;
        int minOnes = minTens > 0 ? min % 10 : min;
        int secTens = sec / 10;
        int secOnes = secTens > 0 ? sec % 10 : sec;
        timetxt.GetComponent<UILabel>().text = minTens + "" + minOnes + ":" + secTens + "" + secOnes;
    }
}
