/*
 * Keeps one IProp per prop name the player owns. refrash syncs counts from GameFacade, UsingProp
 * spends a prop, and Update ticks every prop's timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropSystem : ISystem
{
	private Dictionary<string, IProp> WProps;

    public PropSystem()
    {
        WProps = new Dictionary<string, IProp>();
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public bool UsingProp(string _name)
    {
        bool result = false;
        // Only a known name with a positive count is used. The local count drops in Init, and
        // GameFacade.DelectProp is told as well.
        if (WProps.ContainsKey(_name) && WProps[_name].PropNum > 0)
        {
            IProp prop = WProps[_name];
            prop.Init();
            GameFacade.Instance.DelectProp(_name);
            result = true;
        }
        // Runs even when nothing was used. It reloads every count from GameFacade, replacing the
        // local count, and then raises "ReafrashProp".
        refrash();
        GameFacade.Instance.dispatchEvent("ReafrashProp", null);
        return result;
    }

    public float GetPropPercent(string _name)
    {
        // Returns 0 for an unknown name; otherwise, the remaining fraction of that prop's effect
        // time.
        if (WProps.ContainsKey(_name) && WProps[_name] != null)
        {
            return WProps[_name].timerPer;
        }
        return 0f;
    }

    public int GetPropCount(string _name)
    {
        if (WProps.ContainsKey(_name))
        {
            return WProps[_name].PropNum;
        }
        return 0;

    }

    public override void Init()
    {
        refrash();
    }

    public void refrash()
    {
        String[] names = GameFacade.Instance.GetPropsName();
        if (names != null)
        {
            for (var i = 0; i < names.Length; i++)
            {
                var item = names[i];
                if (string.IsNullOrEmpty(item)) continue;

                IProp prop = null;
                if(!WProps.ContainsKey(item))
                {
                    // A prop is built once per name and kept; later refreshes only reset its
                    // count.
                    prop = PropFactory.CreateProp(item);
                   WProps[item] = prop;
                }
               
                var PropNum = GameFacade.Instance.GetPropNum(item);
                // A count of -1 from GameFacade is stored as 0.
                WProps[item].InitPropNum((PropNum != -1) ? PropNum : 0);
                Debug.Log(item);
            }
        }
    }

    public override void Update()
    {
        foreach (var item in WProps)
        {
            // Forwarding Update is what lets timed props count down and end.
            item.Value.Update();
        }
    }

    public override void Dispose()
    {
        WProps.Clear();
    }
}
