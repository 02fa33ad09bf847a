/*
 * Holds a fixed array of rank entries sized by ITemCount, which the field initializer sets to 25
 * before the constructor runs; SortiTem only logs its argument.
 */
using UnityEngine;

public class RankListManager {

	public RankList[] RankITems;
	
	public int ITemCount = 25;

	public RankListManager() {
		RankITems = new RankList[ITemCount];
	}

	public void SortiTem(object obj){
		Debug.Log ("-------" + obj.ToString() + "---------");
	}
}
