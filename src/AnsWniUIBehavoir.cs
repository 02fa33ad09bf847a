/*
 * Runs the win panel. ShowWinInfo fills the time, experience label, star toggles and progress
 * icons, and stores the experience value. OnEnable replays the star tweens with the animator
 * paused. The next button unpauses the animator, shows "eff_jingyan", and after 3.4 s adds the
 * stored experience, resets the stars and hides the panel.
 */
using System.Collections;
using UnityEngine;

public class AnsWniUIBehavoir : MonoBehaviour
{
    public GameObject backbtn;

    public GameObject nextbtn;

    public GameObject timertxt;

    public GameObject EMPReward;

    public GameObject qindex;

    public GameObject[] StarReward;

    private GameObject eff_tizuwancheng;

    /// <summary>
    /// Holds the reward between ShowWinInfo and nextquestion; it is cleared after use, so each
    /// showing adds it once.
    /// </summary>
    private float EMPValue = 0;

    private void Awake()
    {
        backbtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(back));
        nextbtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(nextquestions));
        eff_tizuwancheng = transform.FindChild("eff_tizuwancheng").gameObject;
        SetStarZero();
    }

    private void OnEnable()
    {
        // Re-enables the collider that nextquestions turns off, which allows one click per
        // showing.
        nextbtn.GetComponent<BoxCollider>().enabled = true;
        GetComponentInChildren<Animator>().speed = 0;
        StarAnimation();
        eff_tizuwancheng.SetActive(true);
    }

    void StarAnimation()
    {
        for (int i = 0; i < StarReward.Length; i++)
        {
            StarReward[i].transform.GetChild(0).GetComponent<TweenScale>().ResetToBeginning();
            StarReward[i].transform.GetChild(0).GetComponent<TweenScale>().PlayForward();
        }
    }

    void SetStarZero()
    {
        for (int i = 0; i < StarReward.Length; i++)
        {
            StarReward[i].transform.GetChild(0).localScale = Vector3.zero;
        }
    }

    public void ShowWinInfo(int emp, int star, int _time, int _count)
    {
        // For example, 65 gives "01:05"; minutes of 10 or more print in full, so 600 gives
        // "10:00".
        int min = (_time) / 60;
        int sec = min == 0 ? _time : _time % 60;
        string minText = min >= 10 ? min.ToString() : "0" + min.ToString();
        string secText = sec >= 10 ? sec.ToString() : "0" + sec.ToString();
        timertxt.GetComponent<UILabel>().text = "使用时间：" + minText + ":" + secText;
        EMPReward.GetComponent<UILabel>().text = "经验值+" + emp.ToString() + "点";
        // The loop always sets three toggles, so StarReward needs at least three entries; star 2
        // gives true, true, false.
        if (star <= StarReward.Length)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i < star)
                {
                    StarReward[i].GetComponent<UIToggle>().value = true;
                }
                else
                {
                    StarReward[i].GetComponent<UIToggle>().value = false;
                }
            }
        }

        EMPValue = emp;

        // Every one of the first _count icons gets state 2, and the last of them is flagged.
        for (int i = 0; i < qindex.transform.childCount; i++)
        {
            var icon = qindex.transform.GetChild(i).gameObject;
            if (i < _count)
            {
                icon.SetActive(true);
                var state = icon.GetComponent<ASAnsCUIBehavoir>();
                state.SetState(2);
                if (i == _count - 1)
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

        qindex.GetComponent<UIGrid>().Reposition();
    }

    void back()
    {
        
        
        GameFacade.Instance.LoadLastScene();
    }

    void nextquestions()
    {
        eff_tizuwancheng.SetActive(false);
        nextbtn.GetComponent<BoxCollider>().enabled = false;
        GetComponentInChildren<Animator>().speed = 1;
        transform.FindChild("eff_jingyan").gameObject.SetActive(true);
        StartCoroutine(nextquestion());
        return;
    }

    IEnumerator nextquestion()
    {
        yield return new WaitForSeconds(3.4f);
        // Returns the star images to zero scale before the panel hides.
        SetStarZero();
        transform.FindChild("eff_jingyan").gameObject.SetActive(false);
        GameFacade.Instance.AddEmpiricalValue(EMPValue);
        EMPValue = 0;
        gameObject.SetActive(false);
    }
}
