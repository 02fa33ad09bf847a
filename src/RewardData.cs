/*
 * Holds the result of one finished round: question count, time, coins, star rating, experience and
 * the props awarded.
 */
using UnityEngine;
using System.Collections;
public class RewardData : IData
{
    private int _qdcount;
    private int _Timer;
    private int _RewardCoins;
    private StarState _Star;
    private double _EmpiricalValue;
    /// <summary>
    /// 道具奖励
    /// </summary>
    ArrayList _PropsReward { get; set; }
    public RewardData() 
    {
        // Qdcount is not set here and keeps the int default of 0 until a win fills it.
        Timer = 0;
        RewardCoins = 0;
        EmpiricalValue = 0;
        Star = StarState.none;
        _PropsReward = new ArrayList();
    }
    /// <summary>
    /// 题库数
    /// </summary>
    public int Qdcount { get { return _qdcount; } set { _qdcount = value; } }

    /// <summary>
    /// 总时间
    /// </summary>
    public int Timer { get { return _Timer; } set { _Timer = value; } }
    public int RewardCoins { get { return _RewardCoins; } set { _RewardCoins = value; } }
    public StarState Star { get { return _Star; } set { _Star = value; } }
    public double EmpiricalValue { get { return _EmpiricalValue; } set { _EmpiricalValue = value; } }

    public void AddProp(Prop prop)
    {
        _PropsReward.Add(prop);
        AddValue("PropsReward", _PropsReward);
    }
}
