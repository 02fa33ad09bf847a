/*
 * Prop event codes from 3100 to 3600 in steps of 100, covering UI refresh and prop effects.
 */
using UnityEngine;

public enum PropManagerEnum
{
    RefrashUIProp=3100,
    PropUserEff=3200, //外部调道具-直接特效

    AnsGetPropEff = 3300, //答对获得道具特效，使用了等级特效(普通关卡)
    AnsGetPropFLEff = 3400, //答对获得道具特效，使用了等级特效
    AnsCreatePropFLEff = 3500, //初始配置关卡答对生成道具
    otherGetPropEff = 3600,
}
