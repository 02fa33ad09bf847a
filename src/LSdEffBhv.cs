/*
 * Restarts its particle system whenever the list of active prop indices in the first argument
 * contains its own index, which InitSub sets to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LSdEffBhv: BaseBhv
{
    /// <summary>
    /// 操作对象的索引
    /// </summary>
    protected int pindex;
    ParticleSystem PS;
    void Start()
    {
        Init();
    }

    protected override void InitSub(params object[] data)
    {
        pindex = 0;
        PS = GetComponent<ParticleSystem>();
    }

    public override void UpdateInfo(params object[] data)
    {
        List<int> ints = (List<int>)data[0];
        if (ints.Contains(pindex))
        {
            // Simulate(0) resets the system before Play, so a burst that is already running starts
            // over from the beginning.
            PS.Simulate(0);
            PS.Play();
        }
    }
}
