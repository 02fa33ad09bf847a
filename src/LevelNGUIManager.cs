/*
 * Builds the level selection screen from the LevelT table. m_Start reads the row count, and
 * InitLevelNGUI creates one levelNGUI prefab per row, one per frame. A callback then lays out the
 * grid, updates the scroll view, and starts LoadConfig and InitSelectPoint. LoadConfig announces
 * levels that became active above the stored level, records them and selects level 1.
 * InitSelectPoint works out how many page points the selector needs from the cell and panel
 * widths, and hidejiesuo closes the message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LevelNGUIManager : UIBase
{
    public GameObject FindSisterSelectPoint;

    public GameObject MessabeObj;
    public GameObject Messagetitle;
    public GameObject Messagegrade;
    UserSystem us;
    /// <summary>
    /// Set true only after LoadConfig has saved; m_Start and hidejiesuo reset it to false.
    /// </summary>
    bool iscanclose = false;
    public override void m_Start()
    {
        us = FindSisterManager.Instance.userSystem;
        iscanclose = false;

        UIGrid grid = gameObject.GetComponentInChildren<UIGrid>();
        UIPanel pair = gameObject.GetComponentInChildren<UIPanel>();
        Transform Tran = grid.transform;
        int count = MainFacade.Instance.GetTableCount("LevelT");
        // A count of -1 from GetTableCount stops setup with no entries built.
        if (count == -1)
        {
            return;
        }
        StartCoroutine(InitLevelNGUI(Tran, count,
            () =>
            {
                grid.Reposition();

                this.gameObject.GetComponentInChildren<UIScrollView>().UpdatePosition();
                StartCoroutine(LoadConfig(Tran));

                // The panel width comes from the child named Size, not from the grid.
                int Pwidth = this.transform.FindChild("Size").GetComponent<UIWidget>().width;
                //利用计算和 grid 的属性计算得到里大概有几个格子点
                StartCoroutine(InitSelectPoint(grid.cellWidth, Pwidth, count));
            }
            ));

    }
        
        

    IEnumerator InitLevelNGUI(Transform Tran, int count, Action Callback = null)
    {



        for (int i = 0; i < count; i++)
        {
            // Rows are looked up by string keys 1 to count, so iteration i uses key i+1.
            XmlLevelData des = (XmlLevelData)MainFacade.Instance.GETTableData("LevelT", (i + 1).ToString());

            GameObject clone = Instantiate(Resources.Load("levelNGUI", typeof(GameObject))) as GameObject;
            clone.transform.parent = Tran;
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.transform.localRotation = Quaternion.identity;
            // Each clone is placed last among its siblings, which keeps the grid in table order.
            clone.transform.SetAsLastSibling();
            LevelNGUI levelui = clone.GetComponent<LevelNGUI>();
            levelui.Name = des.Title;
            levelui.gradeIndex = des.SerialNum;
            clone.name = des.SerialNum.ToString();
            levelui.LevelInit();
            levelui.difficultyLevel = des.DifficultyGrade;
            levelui.gradeActive = des.ActiveGrade;
            levelui.CheckActive(MainFacade.Instance.GetGrade());
            // Yielding at the end of each frame spreads creation over count frames. The callback
            // runs only after the last entry.
            yield return new WaitForEndOfFrame();
        }
        if (Callback != null)
        {
            Callback();
        }

    }
    /// <summary>  
    /// 初始化选点器
    /// </summary>  
    /// <returns>The select point.</returns>  
    /// <param name="cellWidth">节点宽度.</param>  
    /// <param name="pwidth">全局显示宽度.</param>  
    IEnumerator InitSelectPoint(float cellWidth, float pwidth, int count, Action callback = null)
    {
        if (callback != null)
        {
            callback();
        }
        yield return new WaitForSeconds(0.1f);
        // scount is how many cells fit in the panel, and pointnum is that many-per-page rounded
        // up. With pwidth 800, cellWidth 200 and count 10: scount is 4, 10/4 is 2, and the
        // remainder of 2 adds one, giving 3. With count 3, 3/4 is 0 and becomes 1.
        int scount = Mathf.RoundToInt(pwidth / cellWidth);
        int pointnum = scount == 0 ? 0 : count / scount;
        // A panel narrower than half a cell rounds scount to 0. The count is then taken from total
        // cell width over panel width, which avoids dividing by zero.
        if (scount == 0)
        {
            pointnum = Mathf.RoundToInt(count * cellWidth / pwidth);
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
            else
            {
                pointnum++;
            }
        }
        print("个数：" + pointnum);
        FindSisterSelectPoint.GetComponent<FindSisterSelectPoint>().InitPoint(pointnum, string.Empty);

    }
    IEnumerator LoadConfig(Transform Tran)
    {//加载配置  
        yield return new WaitForSeconds(0.0f);
        for (int i = 0; i < Tran.childCount; i++)
        {
            LevelNGUI levelui = Tran.GetChild(i).GetComponent<LevelNGUI>();
            // A level counts as newly unlocked when its index is above GetALevel and it is active.
            // Each one is shown for 2 seconds before SetALevel records it, so several new levels
            // are announced one after another.
            if (levelui.gradeIndex > us.GetALevel() && levelui.IsActive)
            {

                MessabeObj.SetActive(true);
                Messagetitle.GetComponent<UILabel>().text = levelui.Name;
                Messagegrade.GetComponent<UILabel>().text = levelui.difficultyLevel.ToString();
                yield return new WaitForSeconds(2f);
                us.SetALevel(levelui.gradeIndex);
            }
            // Level 1 is toggled on and made the current selection in FindSisterManager.
            if (levelui.gradeIndex == 1)
            {
                levelui.gameObject.GetComponent<UIToggle>().value = true;
                FindSisterManager.Instance.levelindex = 1;
            }

        }
        // Save runs once, after every entry has been checked.
        us.Save(false);
        iscanclose = true;
        yield return new WaitForSeconds(0f);
    }

    public void hidejiesuo()
    {
        MessabeObj.SetActive(false);
        iscanclose = false;
    }


}
