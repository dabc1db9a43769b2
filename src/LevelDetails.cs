using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour {

	//This is missions Description Popup
	public GameObject mg_TargetObj;
	public List<Text> Text_Targets;
	public int mi_CurrentLevel;



	/// <summary>
	/// Fills the four mission description lines for this level from the menu's mission data.
	/// </summary>
	void Start () {

		//sets all Missions and its Description Text
		for (int i=0;i<4;i++) {

			Text_Targets[i].text= MenuScript.myScript.MissionsInLevel[mi_CurrentLevel-1].MissionData[i];

			// Descriptions appear only for the level equal to the highest unlocked one; empty
			// entries stay hidden.
			if(mi_CurrentLevel==PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1))
			{
				//if Mission data Text is Empty then deactivates it
				Text_Targets[i].transform.parent.gameObject.SetActive(true);
				if(Text_Targets [i].text==string.Empty)
				{
					Text_Targets[i].transform.parent.gameObject.SetActive(false);
				}
				else
				{
					Text_Targets[i].transform.parent.gameObject.SetActive(true);
				}
			}
			else
			{
				Text_Targets[i].transform.parent.gameObject.SetActive(false);
			}
		}
	}
}
