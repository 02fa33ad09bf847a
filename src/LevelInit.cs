/*
 * Builds the level list. InitSub sorts data into a result callback, the player's grade, a level
 * table and a FindSisterSelectPoint, then starts a coroutine. The coroutine clones one levelNGUI
 * prefab per table row under the first child, fills and unlock-checks each clone, lays out the
 * grid, and sizes the page-point strip from the visible width. The callback gets the row count
 * once the list is laid out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class LevelInit : BaseBhv
{
    IGetTableITemFromIndex levelTable;
    FindSisterSelectPoint findpoint;
    int userGrade = -1;
    public LevelInit() { }

    IEnumerator InitLevel(UnityEngine.Events.UnityAction<object> call = null)
    {
        int lcount = levelTable.GetTableCount();
        for (int i = 0; i < lcount; i++)
        {
            GameObject clone = GameObject.Instantiate(Resources.Load("levelNGUI", typeof(GameObject))) as GameObject;
            clone.transform.parent = this.transform.GetChild(0);
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.transform.localRotation = Quaternion.identity;
            clone.transform.SetAsLastSibling();
            // Runs each item's fill as a nested coroutine, so rows are set in table order, with an
            // end-of-frame wait after each one.
            yield return SetITemValue(clone, i);
        }

        UIGrid grid = GetComponentInChildren<UIGrid>();
        grid.enabled = true;
        grid.Reposition();
        this.gameObject.GetComponent<UIScrollView>().UpdatePosition();
        int pw = transform.parent.FindChild("Size").GetComponent<UIWidget>().width;
        // This is started, not awaited: it runs up to its 0.2 second wait, so the callback below
        // fires before the page points are set.
        StartCoroutine(InitSelectPoint(grid.cellWidth, pw, lcount, null));
        if (call != null) call(lcount);
    }

    IEnumerator SetITemValue(GameObject go, int lindex)
    {
        IData des = (IData)levelTable.GetObjFromIndex(lindex);
        LevelNGUI levelui = go.GetComponent<LevelNGUI>();

        levelui.Init((int)des.GetValue("SerialNum", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), (int)des.GetValue("DifficultyGrade", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public),
            (int)des.GetValue("ActiveGrade", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), (string)des.GetValue("Title", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        // Unlock state is judged against userGrade, so userGrade must be set before InitLevel
        // starts.
        levelui.CheckActive(userGrade);
        yield return new WaitForEndOfFrame();
    }
    protected override void InitSub(params object[] data)
    {
        UnityEngine.Events.UnityAction<object> call = null;
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] != null)
            {
                if (call == null && GameTool.IsDelegate(data[i], 1))//初始化回调
                {
                    object initcall = data[i];
                    call = (UnityEngine.Events.UnityAction<object>)((object obj) =>
                    {
                        GameTool.InvokeCallback(initcall, obj);
                    });
                }
                else
                {
                    // Only the first non-delegate item decides userGrade: an int is used as it is,
                    // and anything else gives 0. In LevelMgr's call the grade comes first, so the
                    // grade is what gets used.
                    if (userGrade == -1)
                    {
                        Type utype = data[i].GetType();
                        userGrade = utype.Name != typeof(int).Name ? 0 : (int)data[i];
                    }

                    if (levelTable == null)
                    {
                        Type lt = data[i].GetType().GetInterface("IGetTableITemFromIndex");
                        levelTable = lt == null ? null : (IGetTableITemFromIndex)data[i];
                    }
                }

                // This check runs for every non-null item, apart from the branches above.
                if (data[i].GetType().Name == "FindSisterSelectPoint")
                {
                    findpoint = (FindSisterSelectPoint)data[i];
                }
            }
        }

        StartCoroutine(InitLevel(call));
    }

    IEnumerator InitSelectPoint(float cellWidth, float pwidth, int count, UnityEngine.Events.UnityAction callback = null)
    {
        if (callback != null) callback();
        yield return new WaitForSeconds(0.2f);
        // scount is how many cells fit the visible width, and pointnum is the page count, rounded
        // up. Example: width 800 and cell 200 give scount 4. Then 10 rows give 2 pages plus 1 for
        // the remainder, so 3, and 3 rows give 0, which is raised to 1.
        int scount = Mathf.RoundToInt(pwidth / cellWidth);
        int pointnum = scount == 0 ? 0 : count / scount;
        if (scount == 0)
        {
            // Cells more than about twice the width give scount 0. Example: cell 300, width 100
            // and 2 rows give round(600 / 100) = 6.
            pointnum = Mathf.RoundToInt((count * cellWidth) / pwidth);
        }
        else
        {
            if (pointnum > 0)
            {
                if (count % scount > 0)
                {
                    pointnum++;
                }
            }
            else//等级数据大小小于选择windows大小
            {
                pointnum++;
            }
        }
        Debug.Log("个数：" + pointnum);
        findpoint.InitPoint(pointnum, string.Empty);
    }
}
