/*
 * Runs effects that depend on a state value. m_Start groups the child EffectUIBehavoir components
 * by their state, registers SetState for the PaoTaState event and Play for the PaotAEffect event,
 * and creates three audio sources that play clip. SetState stops the looping effects of the
 * previous state, stores the new state in GameFacade.PropState and starts the new state's looping
 * effects. Play with a position fires the current state's one-shot effects, restarts the animators
 * that Init froze and plays one idle audio source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class EffectUIManager : BaseUIManager
{
    /// <summary>
    /// Effects grouped by the state value each behaviour reports. A behaviour is listed only once
    /// per state, even if m_Start runs again.
    /// </summary>
    private Dictionary<int, List<EffectUIBehavoir>> EffectUI;
    private List<Animator> anims;
    /// <summary>
    /// Maps each animator to the short name hash of the state it was in when Init ran. A one-shot
    /// Play restarts that state.
    /// </summary>
    private Dictionary<Animator, int> nameHashes;
    /// <summary>  
    /// 火苗有自己的声效  
    ///   
    /// </summary>  
    public AudioClip clip;
    /// <summary>
    /// Pool of three sources that share clip, so up to three sounds can overlap. A fourth request
    /// while all three are busy plays nothing.
    /// </summary>
    private List<AudioSource> audios;
    List<UIBase> UIS = new List<UIBase>();
    void Awake()
    {
        anims = new List<Animator>();
        EffectUI = new Dictionary<int, List<EffectUIBehavoir>>();
        StartCoroutine(Init());
    }
    public override void m_Start()
    {
        // UIS is also handed to the base class as UIManagers before base.m_Start runs.
        Formula.RegistorCom<UIBase>(ref UIS, transform);
        UIManagers = UIS.ToArray();
        base.m_Start();
        int i;
        for (i = 0; i < UIS.Count; i++)
        {
            EffectUIBehavoir ef = UIS[i] as EffectUIBehavoir;
            if (!EffectUI.ContainsKey(ef.state))
            {
                EffectUI[ef.state] = new List<EffectUIBehavoir>();
            }
            if (!EffectUI[ef.state].Contains(ef))
            {
                EffectUI[ef.state].Add(ef);
            }
        }
        GameFacade.Instance.registerEvent("PaoTaState", SetState);
        GameFacade.Instance.registerEvent("PaotAEffect", Play);
        // State and prev both start at 0, so the first SetState stops the looping effects of state
        // 0.
        GameFacade.Instance.PropState = 0;
        prev = 0;
        audios = new List<AudioSource>();
        // Each of the three eff_PaoTaAudio instances is parented here with zero local position and
        // unit scale, and is given clip.
        for (i = 0; i < 3; i++)
        {
            GameObject tempAudioobj = Instantiate(Resources.Load<GameObject>("eff_PaoTaAudio")) as GameObject;
            tempAudioobj.transform.parent = transform;
            tempAudioobj.transform.localPosition = Vector3.zero;
            tempAudioobj.transform.localScale = Vector3.one;
            AudioSource au = tempAudioobj.GetComponent<AudioSource>();
            au.clip = clip;
            audios.Add(au);
        }

    }

    int prev = -1;
    void SetState(object data)
    {
        // Stop must run before PropState changes, because it relies on prev still holding the old
        // state. Only looping effects are stopped.
        Stop(prev);
        // 状态改变的时候停止这些效果
        GameFacade.Instance.PropState = (int)data;
        prev = GameFacade.Instance.PropState;
        // 相应的特效播放
        Play(null);
    }
    void Play(object data)
    {

        int state = GameFacade.Instance.PropState; //对应的状态值
        // data also acts as a mode flag. Null means a state change: looping effects play at the
        // origin. A Vector3 means a one-shot effect: Play(new Vector3(1,2,0)) plays only the
        // behaviours with isLoop false, at (1,2,0).
        Vector3 Pos = data == null ? Vector3.zero : (Vector3)data;
        bool isLoop = data == null;
        // 循环播放的 或者说咱们理解的一直处于该状态下播放的特效
        //状态改变特效  data有值 否则没值
        if (EffectUI.ContainsKey(state))
        {
            for (int i = 0; i < EffectUI[state].Count; i++)
            {
                EffectUIBehavoir behav = EffectUI[state][i];
                if (behav.isLoop == isLoop)
                {
                    EffectUI[state][i].Play(Pos);
                }
            }
        }

        if (!isLoop)
        {
            // Animators frozen by Init go back to speed 1 and restart on layer 0 from normalized
            // time 0.
            if (nameHashes.Count > 0)
            {
                foreach (KeyValuePair<Animator, int> kv in nameHashes)
                {
                    kv.Key.speed = 1;
                    kv.Key.Play(kv.Value, 0, 0);
                }
            }
            // The first idle source is used, and the break keeps each one-shot to a single sound.
            for (int i = 0; i < audios.Count; i++)
            {
                if (!audios[i].isPlaying)
                {//如果没有播放
                    audios[i].Play();
                    break;
                }
            }
        }

    }

    void Stop(int _state)
    {
        //停止播放 特效
        if (EffectUI.ContainsKey(_state))
        {
            for (int i = 0; i < EffectUI[_state].Count; i++)
            {
                EffectUIBehavoir behav = EffectUI[_state][i];
                if (behav.isLoop)
                {
                    EffectUI[_state][i].Stop();
                }
            }
        }
    }

    /// <summary>
    /// Collects child animators and yields once before reading their state info. It then records
    /// each animator's current state hash and sets its speed to 0 until a one-shot Play.
    /// </summary>
    IEnumerator Init()
    {
        Formula.RegistorCom<Animator>(ref anims, transform);
        yield return new WaitForSeconds(0);
        nameHashes = new Dictionary<Animator, int>();
        if (anims.Count > 0)
        {
            for (int i = 0; i < anims.Count; i++)
            {
                AnimatorStateInfo asinfo = anims[i].GetCurrentAnimatorStateInfo(0);
                nameHashes.Add(anims[i], asinfo.shortNameHash);
                anims[i].speed = 0;
            }
        }
    }
}
