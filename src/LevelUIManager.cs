/*
 * Builds the level selection list from the LevelT table and announces levels unlocked since the
 * last run. m_Start creates one toggle item per table row, sets its fields by reflection and
 * records its active state in a LevelConfig. LoadConfig then reads the saved level.xml, compares
 * each item against it, shows a two-second unlock message for each item that became active,
 * records the current states and saves them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;
using DG.Tweening;

public class LevelUIManager : UIBase
{

    public GameObject MessabeObj;
    GameObject Messagetitle;
    GameObject Messagegrade;

    LevelConfig LC;


    public override void m_Start()
    {
		Messagetitle = MessabeObj.transform.FindChild ("title").gameObject;
		Messagegrade = MessabeObj.transform.FindChild ("grade").gameObject;
		LC = new LevelConfig ();
        Transform PanelTran = GetComponentInChildren<ScrollRect>().content;
        //加载配置文件中的LevelT难度等级，并且实例化关卡的Item
		int LevelTCount = MainFacade.Instance.GetTableCount("LevelT");
		// A count of -1 means the table is not available, and no items are built.
		if (LevelTCount == -1)
			return;
        // All items join this ToggleGroup so that only one level is selected at a time.
        ToggleGroup TG = gameObject.GetComponent<ToggleGroup>();
		for (int i = 0; i < LevelTCount; i++)
		{
			// Rows are looked up by the keys "1" to "N", so the table keys must be consecutive
			// numbers starting at 1.
			IData iData = (IData)MainFacade.Instance.GETTableData ( new string []{"LevelT", (i + 1).ToString()});
			GameObject levelItem = Instantiate(Resources.Load("leveliTem", typeof(GameObject))) as GameObject;
			levelItem.transform.parent = PanelTran;
			levelItem.transform.localScale = new Vector3(1f, 1f, 1f);
			levelItem.transform.localRotation = Quaternion.identity;
			levelItem.transform.SetAsLastSibling();
			LevelUI levelui = levelItem.GetComponent<LevelUI>();
			// Field names are matched ignoring case, and the casts require the row to hold an int
			// or string under each name.
			levelui.gradeIndex = (int)iData.GetValue("SerialNum", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			levelui.LevelInit();
			levelui.LevelName = (string)iData.GetValue("Title", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			levelui.gradeLevel = (int)iData.GetValue("DifficultyGrade", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			levelui.gradeActive = (int)iData.GetValue("ActiveGrade", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			levelui.CheckActive(MainFacade.Instance.GetGrade());
			Toggle levelTog = levelItem.GetComponent<Toggle>();
			levelTog.group = TG;
			levelTog.isOn = false;
			LC.AddMap (levelui.gradeIndex, "isActive", levelui.IsActive.ToString());
        }
		StartCoroutine (LoadConfig(PanelTran));
    }


	IEnumerator LoadConfig(Transform Tran){
		// Once Initional has read the saved file, IsEquals compares each item's current state with
		// what LC holds for its index.
		LC.Initional (Application.persistentDataPath + "/level.xml");
		yield return new WaitForSeconds (0);
		for(int i = 0;i < Tran.childCount; i++){
			LevelUI levelui = Tran.GetChild(i).GetComponent<LevelUI>();
			// A mismatch where the level is now active means it unlocked since the last save; a
			// level that became inactive is only re-recorded.
			if(!LC.IsEquals(levelui.gradeIndex, "isActive", levelui.IsActive.ToString())){
				if(levelui.IsActive){
					MessabeObj.SetActive(true);
					Messagetitle.GetComponent<Text>().text = "恭喜解锁关卡 " + levelui.LevelName;
					Messagegrade.GetComponent<Text>().text = "难度等级 " + levelui.gradeLevel + "级";
					// Each unlocked level keeps the message up for two seconds before the next
					// item is checked.
					yield return new WaitForSeconds (2);
				}
			}
			LC.AddMap(levelui.gradeIndex, "isActive", levelui.IsActive.ToString());
		}
		// Saving the merged states stops the same unlock from being announced again.
		LC.SaveInfoToLocal();
		MessabeObj.SetActive(false);
		yield return new WaitForSeconds (0);
	}

}
