/*
 * Plays UI feedback effects: time reward and penalty for right and wrong clicks, a signed coin
 * label, an added-time effect, and a speed effect chosen by how soon it follows the previous one.
 * Events arrive either as EffState values in UpdateInfo or as commands in CallMethod. InitSub
 * hands the PlayRightAddCoins command a callback that resends its value as the AddCoins command,
 * which this component handles itself.
 */
using UnityEngine;

public class UIEffBhv : BaseBhv
{
    AnsEffect jinbieff;
    AnsEffect addtimeff;
    public Transform addtimeTran;
    AnsEffect rewardtimeeff;
    AnsEffect rewardjinbieff;
    AnsEffect punisheffect;
    AnsEffect kuaieffect;
    AnsEffect sheneffect;
    AnsEffect guangeffect;
    /// <summary>
    /// Time.time of the last PlayKuaiEff command. It starts at 0, so the first call measures from
    /// the start of play.
    /// </summary>
    float timer;
    protected override void InitSub(params object[] data)
    {
        // The lambda puts obj into the params array, so the AddCoins handler reads it back as
        // data[0], which must be a boxed int.
        CallBehavoirMethod((short)UCommand.PlayRightAddCoins, null, new UnityEngine.Events.UnityAction<object>((obj) =>
        {
            CallBehavoirMethod((short)UCommand.AddCoins, null, obj);
        }));

        jinbieff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_shan"), transform.root);
        rewardtimeeff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_+2miao"), transform.root);
        rewardjinbieff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_addcoinsLabel"), transform.root);
        punisheffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_-1miao"), transform.root);

        kuaieffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_kuaisu"), transform.root);
        sheneffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_shensu"), transform.root);
        guangeffect = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_guangsu"), transform.root);
        // Unlike the others, this effect gets this component's own transform as its parent
        // argument.
        addtimeff = new AnsEffect(Resources.Load<GameObject>(@"AnsEffect/eff_+5miao"), transform);
    }

    public override void UpdateInfo(params object[] data)
    {
        EffState result = (EffState)(int)data[0];
        switch (result)
        {
            case EffState.ClickRight:
                rewardtimeeff.Play(transform, transform);
                break;
            case EffState.ClickWrong:
                punisheffect.Play(transform, transform);
                break;
        }
    }

    void AddCoinsEff(object data)
    {
        // The sign depends only on coins > 0, so 5 gives "+5" and -3 gives "-3", while 0 also gets
        // "-". The extra effect plays only for positive amounts.
        int coins = (int)data;
        GameObject addcoins = rewardjinbieff.Play(transform, transform);
        addcoins.GetComponentInChildren<UILabel>().text = (coins > 0 ? "+" : "-") + Mathf.Abs(coins) + "金币";
        if (coins > 0)
        {
            jinbieff.Play(transform, transform);
        }
    }

    protected override void InitID()
    {
        IDs.Add((short)UCommand.AddProp00);
        IDs.Add((short)UCommand.PlayRewardTime);
        IDs.Add((short)UCommand.AddCoins);
        IDs.Add((short)UCommand.PlayKuaiEff);
        IDs.Add((short)UCommand.PlayWrongClick);
    }

    protected override void CallMethod(short id, BehaviorState BS, params object[] data)
    {
        object backd = null;
        switch (id)
        {
            case (short)UCommand.AddProp00:
                addtimeff.Play(transform, addtimeTran);
                break;
            case (short)UCommand.PlayRewardTime:
                rewardtimeeff.Play(transform, transform);
                break;
            case (short)UCommand.AddCoins:
                // Uses the same logic as AddCoinsEff: 5 yields "+5" plus the fixed suffix and the
                // extra effect, and -2 yields "-2" with no extra effect.
                int coins = (int)data[0];
                GameObject addcoins = rewardjinbieff.Play(transform, transform);
                addcoins.GetComponentInChildren<UILabel>().text = (coins > 0 ? "+" : "-") + Mathf.Abs(coins) + "金币";
                if (coins > 0)
                {
                    jinbieff.Play(transform, transform);
                }
                break;
            case (short)UCommand.PlayKuaiEff:
                // The effect depends on the time since the previous command: 0.3 s plays
                // guangeffect, 0.8 s sheneffect, 1.2 s kuaieffect, and over 1.5 s nothing. timer
                // is updated in every case.
                float delta = Time.time - timer;
                if (delta <= 0.5f)
                {
                    guangeffect.Play(transform, transform);
                }
                else if (delta <= 1)
                {
                    sheneffect.Play(transform, transform);
                }
                else if (delta <= 1.5f)
                {
                    kuaieffect.Play(transform, transform);
                }
                timer = Time.time;
                break;
            case (short)UCommand.PlayWrongClick:
                punisheffect.Play(transform, transform);
                break;
            default:
                break;
        }
        // backd stays null, so BS.BehaviorData is always set to null.
        if (BS != null)
        {
            BS.BehaviorData = backd;
        }
    }
}
