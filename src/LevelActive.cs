/*
 * Shows unlock notices for levels past the player's active index. InitSub takes that index from
 * data[0] and a callback object from data[1]. It then runs a coroutine over the level items under
 * the parent's levelITems child, showing each newly unlocked level for two seconds. When the pass
 * ends, the last index shown goes to the callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelActive : BaseBhv
{
    int activel;
    public UISprite Messagetitle, Messagegrade;
    public GameObject MessabeObj;
    UIButton btnclose;
    public LevelActive() { }

    public void LoadConfig(UnityEngine.Events.UnityAction<object> startcall)
    {
        StartCoroutine(InitActiveInfo(startcall));
    }

    IEnumerator InitActiveInfo(UnityEngine.Events.UnityAction<object> startcall)
    {
        Transform Tran = this.transform.parent.FindChild("levelITems").GetChild(0);
        int alindex = activel;

        for (int i = 0; i < Tran.childCount; i++)
        {
            LevelNGUI levelui = Tran.GetChild(i).GetComponent<LevelNGUI>();
            // Example: activel 3 with active items graded 1 to 5 shows 4, then 5, and reports 5.
            // If no active item is past 3, it reports 3.
            if (levelui.gradeIndex > activel && levelui.IsActive)
            {
                MessabeObj.SetActive(true);
                Messagetitle.GetComponent<UISprite>().spriteName = "youxijiesuo_" + levelui.gradeIndex;
                Messagegrade.GetComponent<UISprite>().spriteName = "youxijiesuo_nandudengjishuz" + levelui.difficultyLevel;
                yield return new WaitForSeconds(2);
                alindex = levelui.gradeIndex;
            }
            // The level graded 1 is selected and stored as the current level index whether or not
            // it was just unlocked.
            if (levelui.gradeIndex == 1)
            {
                levelui.gameObject.GetComponent<UIToggle>().value = true;
                FindSisterManager.Instance.levelindex = 1;
            }
        }

        yield return new WaitForSeconds(0);
        yield return new WaitForEndOfFrame();
        if (startcall != null) startcall(alindex);

        btnclose.onClick.Add(new EventDelegate(() =>
        {
            MessabeObj.SetActive(false);
        }));
    }

    protected override void InitSub(params object[] data)
    {
        Transform messagetran = MessabeObj.transform.FindChild("btn");
        btnclose = messagetran.GetComponent<UIButton>();

        activel = (int)data[0];
        UnityEngine.Events.UnityAction<object> startcall = (UnityEngine.Events.UnityAction<object>)((object obj) =>
         {
             GameTool.InvokeMethod(data[1], "Invoke", obj);
         });
        StartCoroutine(InitActiveInfo(startcall));
    }
}
