/*
 * Drives one answer cube. InitSub gives it its move time, animator, target position, icon data and
 * service interfaces; it then textures itself from the icon and moves toward the target with
 * DOTween, returning itself to IAnsFactory when the move ends. UpdateInfo handles a hit: prop
 * icons add one prop, and other icons are checked through IAnsRightHandle, with the timer adjusted
 * either way. NoActive freezes the cube and turns off its collider, and Dispose also clears its
 * texture and disposes child behaviours under the box.
 */
using UnityEngine;
using System.Collections.Generic;
using COD;
using DG.Tweening;
public class CubeBhv : BaseBhv
{
    /// <summary>
    /// When true, EndPos is converted into the parent's local space and the cube moves with
    /// DOLocalMove instead of DOMove.
    /// </summary>
    public bool islOCAL = false;
    /// <summary>
    /// Seconds the move to EndPos takes.
    /// </summary>
    private float duration;
    private Vector3 EndPos = Vector3.zero;
    public AnsUIbaseData ansUIData { get; private set; }

    private Animator Anim;
    private GameObject box;
    private Renderer render;

    #region ansbhvData
    ARFacade effmgr;
    IAddProp addprop;
    IAnsFactory ansFactory;
    IAnsRightHandle ansRight;
    IAddTimeqdHandle addtimer;
    #endregion

    static Dictionary<string, int> gw;

    protected override void InitSub(params object[] data)
    {
        if (Anim == null)
        {
            Anim = GetComponentInChildren<Animator>();
        }
        if (data != null)
        {
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == null) continue;
                // Arguments are sorted by exact runtime type name, so any double, float or int
                // becomes the duration and only these two data class names are taken as icon data.
                switch (data[i].GetType().Name)
                {
                    case "Double":
                    case "Single":
                    case "Int32":
                        duration = System.Convert.ToSingle(data[i]);
                        break;
                    case "RuntimeAnimatorController":
                        Anim.runtimeAnimatorController = (RuntimeAnimatorController)data[i];
                        break;
                    case "Vector3":
                        EndPos = (Vector3)data[i];
                        break;
                    case "AnsUIbaseData":
                    case "AnsPropUIData":
                        ansUIData = (AnsUIbaseData)data[i];

                        break;
                    default:
                        break;
                }

                // Service references are looked up only while at least one of them is still null,
                // and during that time a later argument can replace one that is already set.
                if (effmgr == null || addprop == null || ansFactory == null || ansRight == null || addtimer == null)
                {
                    if (data[i].IsEqualClass("ARFacade"))
                    {
                        effmgr = (ARFacade)data[i];
                    }
                    else if (data[i].IsEqualInterface("IAddProp"))
                    {
                        addprop = (IAddProp)data[i];
                    }
                    else if (data[i].IsEqualInterface("IAnsFactory"))
                    {
                        ansFactory = (IAnsFactory)data[i];
                    }
                    else
                    {
                        if (data[i].IsEqualInterface("IAnsRightHandle"))
                        {
                            ansRight = (IAnsRightHandle)data[i];
                        }
                        if (data[i].IsEqualInterface("IAddTimeqdHandle"))
                        {
                            addtimer = (IAddTimeqdHandle)data[i];
                        }
                    }
                }
            }
        }

        // The box is the GameObject holding the first child Renderer; its BoxCollider is the one
        // that gets enabled and disabled.
        if (render == null)
        {
            render = GetComponentInChildren<Renderer>();
            box = render.gameObject;
        }
        Play();
    }

    void Play()
    {
        if (render == null)
        {
            render = GetComponentInChildren<Renderer>();
            box = render.gameObject;
        }
        string url;
        // Prop cubes give their box transform to the data and play the CreateProp effect; both
        // kinds load their texture from the icon's Resources url.
        if (ansUIData.IsPropIcon)
        {
            AnsPropUIData temp = (AnsPropUIData)ansUIData;
            temp.box = box.transform;
            url = ((PropData)ansUIData.Icon).url;

            effmgr.PlayAnsEff(EffState.CreateProp, temp);
        }
        else
        {
            url = ((BaseIconData)ansUIData.Icon).url;

        }
        render.material.mainTexture = Resources.Load<Texture>(url);
        render.enabled = true;
        box.GetComponent<BoxCollider>().enabled = true;
        // Update(0) applies the animator state at once, and speed 1 undoes the freeze set by
        // NoActive.
        Anim.Update(0f);
        Anim.speed = 1;
        ///2015/12/8修改为使用localposition

        if (islOCAL)
        {
            // EndPos is in world space, and InverseTransformPoint gives the same point in the
            // parent's space.
            Vector3 pvector = transform.parent.InverseTransformPoint(EndPos.x, EndPos.y, EndPos.z);
            // Moves at a linear ease over a fixed duration; Release returns the cube on arrival
            // unless the tween was paused or killed first.
            transform.DOLocalMove(pvector, duration).SetEase(Ease.Linear).OnComplete(Release).Play();
        }
        else
        {
            transform.DOMove(EndPos, duration).SetEase(Ease.Linear).OnComplete(Release).Play();
        }



    }
    public override void Dispose()
    {
        NoActive();
        m_Dispose();
    }
    public override void UpdateInfo(params object[] data)
    {
        EffState effstate;
        object effdata;
        if (ansUIData.IsPropIcon)
        {
            PropData data_ = (PropData)ansUIData.Icon;
            // A prop hit always counts as a success: one prop with this serial number is added and
            // the cube leaves after half a second.
            addprop.addprop(data_.SerialNum, 1);

            effstate = EffState.ClikProp;
            effdata = ansUIData;
            NoActive();

            Invoke("Release", 0.5f);
        }
        else
        {
            BaseIconData data_ = (BaseIconData)ansUIData.Icon;
            // A result of 2 is treated as wrong: one second is taken off and the cube stays
            // active. Any other result is treated as right: two seconds are added, and the cube is
            // frozen and released after 0.5 s.
            int result = ansRight.AnRight(data_.Name);
            if (result != 2)
            {
                effstate = EffState.ClickRight;
                addtimer.AddTimer(2);
                NoActive();
                Invoke("Release", 0.5f);
            }
            else
            {
                effstate = EffState.ClickWrong;
                addtimer.AddTimer(-1);
            }
            effdata = box.transform;
        }

        // Prop effects receive the UI data, and answer effects receive the box transform.
        effmgr.PlayAnsEff(effstate, effdata);


    }
    void Release()
    {
        // Hands the GameObject back to the factory; Release is also called by name through Invoke.
        ansFactory.ResCube(gameObject);
    }
    void NoActive()
    {
        Anim.speed = 0;
        transform.DOPause();
        // Without the collider, the cube cannot be hit again while it waits for Release.
        box.GetComponent<BoxCollider>().enabled = false;
    }
    void m_Dispose()
    {



        // Kills any running tween, so a pending OnComplete call to Release no longer fires.
        transform.DOKill();
        render.enabled = false;
        render.material.mainTexture = null;
        int count = box.transform.childCount;
        // Each child of the box that has a BaseBhv is disposed as well.
        for (int i = 0; i < count; i++)
        {
            BaseBhv temp = box.transform.GetChild(i).GetComponent<BaseBhv>();
            if (temp != null)
            {
                temp.Dispose();
            }
        }
    }




}
