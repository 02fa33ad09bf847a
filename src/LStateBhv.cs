/*
 * Shows its particles and widget while the active prop index list in the first argument contains
 * its index, which InitSub sets to 0, and hides them otherwise. Either component may be missing,
 * and each is touched only when present.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LStateBhv: BaseBhv
{
    ParticleSystem PS;
    UIWidget UIW;
    /// <summary>
    /// 操作对象的索引
    /// </summary>
    protected int pindex;

    protected override void InitSub(params object[] data)
    {
        pindex = 0;
        PS = GetComponent<ParticleSystem>();
        UIW = GetComponent<UIWidget>();
    }

    public override void UpdateInfo(params object[] data)
    {
        List<int> ints = (List<int>)data[0];
        if (ints.Contains(pindex))
        {
            if (PS != null)
            {
                PS.Play();
            }
            if (UIW != null)
            {
                UIW.alpha = 1;
            }
        }
        else
        {
            // Dispose here only stops the particles and sets the widget's alpha to zero, so a
            // later matching update can show them again.
            Dispose();
        }
    }

    public override void Dispose()
    {
        if (PS != null)
        {
            PS.Stop();
        }
        if (UIW != null)
        {
            UIW.alpha = 0;
        }
    }
}
