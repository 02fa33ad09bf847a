/*
 * Produces the icon to launch at each beat of the current question. Init gives an IconsArray a
 * schedule built from the question and its remaining prop count. Update lets IconsArray call
 * FasheICONS with a type: 0 picks one of the question's answers, 1 takes a remaining prop or
 * otherwise an answer, and any other value picks an icon that is not an answer. The chosen icon
 * goes into a new AnsUIbaseData, or AnsPropUIData for props, which is passed to the caller's
 * callback.
 */
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine;

public class FasheICON : IAnsHandle
{
    private IconsArray iconarray;
    private IGetTableITemCount IconCount;
    private IGetTableITemFromKey IconTK;
    private IGetTableITemFromIndex IconTI;
    private IGetTableITemFromKey PropT;
    public FasheICON(IGetTableITemCount IconCount, IGetTableITemFromKey IconTK, IGetTableITemFromIndex IconTI, IGetTableITemFromKey PropT)
    {
        this.IconCount = IconCount;
        this.IconTK = IconTK;
        this.IconTI = IconTI;
        this.PropT = PropT;

        iconarray = new IconsArray();
    }

    private void FasheICONS(int iconType, UnityAction<object> call)
    {
        IData icondata = null;
        AnsUIbaseData ansdata;

        if (iconType == 0)
        {
           FasheAns(out icondata, out ansdata);
        }
        else if (iconType == 1)
        {
            // Once this question's props are used up, a prop beat falls back to an answer icon, so
            // it still launches something.
            if (ansData.Props[ansData.qd.Name].Count > 0)
            {
               FasheProp(out icondata, out ansdata);
            }
            else
            {
                FasheAns(out icondata, out ansdata);
            }
        }
        else
        {
           FasheNotAP(out icondata, out ansdata);
        }

        // A null icon, as FasheNotAP leaves when qd is null, skips this beat without calling back.
        if (icondata == null)
        {
            Debug.LogError("获取图标出现了错误！");
            return;
        }

        ansdata.Icon = icondata; 
        if (call!=null)
        {
            call(ansdata); 
        }

    }

    private void FasheAns(out IData id,out AnsUIbaseData ansdata)
    {
        ansdata = new AnsUIbaseData();
        ansdata.IsPropIcon = false;
        // With int bounds, Random.Range excludes the upper bound, so every index of Anss can be
        // picked.
        var anskey = (string)ansData.qd.Anss[UnityEngine.Random.Range(0, ansData.qd.Anss.Count)];
        id = (BaseIconData)IconTK.GetObjFromKey(anskey);
    }

    private void FasheProp(out IData id, out AnsUIbaseData ansdata)
    {
        ansdata = new AnsPropUIData();
        ansdata.IsPropIcon = true;
        var PIndex = UnityEngine.Random.Range(0, ansData.Props[ansData.qd.Name].Count);
        var Propkey = ansData.Props[ansData.qd.Name][PIndex];
        // A launched prop is removed, so each prop appears at most once per question and the count
        // checked in FasheICONS falls.
        ansData.Props[ansData.qd.Name].RemoveAt(PIndex);
        id = (PropData)PropT.GetObjFromKey(Propkey); 
    }

    private void FasheNotAP(out IData id,out AnsUIbaseData ansdata)
    {
        id = null;
        ansdata = new AnsUIbaseData();
        ansdata.IsPropIcon = false;

        var count = IconCount.GetTableCount();
        // Random rows are drawn until one is not an answer of the question. The loop ends only on
        // such a row or on a null qd.
        while (true)
        {
            var temp = (BaseIconData)IconTI.GetObjFromIndex(UnityEngine.Random.Range(0, count));
            if (ansData.qd == null)
            {
                Debug.LogError("qd is NULL");
                break;
            }

            if (!ansData.qd.Anss.Contains(temp.Name)) 
            {
                id = temp;
                break;
            }
        }
    }

    public void Init()
    {
        iconarray.Dispose();
        // Dispose first clears the previous beats and callback, so a new question does not keep
        // the old schedule.
        iconarray.Init(FasheICONS, ansData.qd, ansData.Props[ansData.qd.Name].Count);
    }

    public void Update(UnityAction<object> call=null)
    {
        iconarray.Update(call);
    }

    public void Dispose()
    {

    }

}
