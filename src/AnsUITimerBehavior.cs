/*
 * Shows the remaining time as mm:ss from "ShowTimeInfo" and switches a warning look on "TimeWarn".
 * True turns the text red, sets the scale tween to ping-pong and shows the effect; false turns the
 * text white, sets the tween style to Once and hides the effect.
 */
using UnityEngine;

public class AnsUITimerBehavior : UIBase
{
    private GameFacade GSM;

    private UILabel TimerTxt;

    private GameObject eff_daojishi;

    public override void m_Start()
    {
        GSM = GameFacade.Instance;
        GSM.registerEvent("ShowTimeInfo", ShowTimeInfo);
        GSM.registerEvent("TimeWarn", LastTimer);
        TimerTxt = transform.FindChild("TimerTxt").GetComponent<UILabel>();
        eff_daojishi = transform.FindChild("eff_daojishi").gameObject;
    }

    void ShowTimeInfo(object data)
    {
        // The data must be an int number of seconds; for example, 125 gives "02:05".
        int time = (int) data;
        int min = (time) / 60;
        int sec = min == 0 ? time : time % 60;
        int minTens = min / 10;
        int minOnes = minTens > 0 ? min % 10 : min;
        int secTens = sec / 10;
        int secOnes = secTens > 0 ? sec % 10 : sec;
        TimerTxt.text = minTens + "" + minOnes + ":" + secTens + "" + secOnes;
    }

    void StartTimeWarn()
    {
        TweenScale motion = TimerTxt.gameObject.GetComponent<TweenScale>();
        TimerTxt.color = new Color(1, 0, 0);
        // The tween is started only when the style changes, so repeated warnings don't restart it.
        if (motion.style != UITweener.Style.PingPong)
        {
            motion.style = UITweener.Style.PingPong;
            motion.PlayForward();
        }

        if (!eff_daojishi.activeInHierarchy) eff_daojishi.SetActive(true);
    }

    void StopTimeWarn()
    {
        TweenScale motion = TimerTxt.gameObject.GetComponent<TweenScale>();
        TimerTxt.color = new Color(1, 1, 1);
        // Only the style changes here; the tween is not replayed.
        if (!motion.enabled || motion.style != UITweener.Style.Once)
        {
            motion.style = UITweener.Style.Once;
        }

        if (eff_daojishi.activeInHierarchy) eff_daojishi.SetActive(false);
    }

    void LastTimer(object data)
    {
        bool isLast = (bool) data;
        if (isLast)
        {
            StartTimeWarn();
        }
        else
        {
            StopTimeWarn();
        }
    }
}
