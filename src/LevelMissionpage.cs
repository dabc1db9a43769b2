using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Pre-level mission page: the level's time and one slot a target, its sprite and mission text.
/// </summary>
public class LevelMissionpage : MonoBehaviour {

	public static LevelMissionpage mee;
	public List<Sprite> MyLevelMissionSprite;
	public Text MissionTime_txt;
	public Sprite Tree_image, Animal_image, Container_image, OilTanker_image, Robot_image, House_image, WoodenBox_image;
	public Image[] MissionSlots;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Slot i shows sprite i with MenuScript.TaskTextt[i] in its child Text; slots without both are hidden.
	/// </summary>
	public void TasksinLevel (int level) {
		for (int i = 0; i < MissionSlots.Length; i++) {
			bool used = i < MyLevelMissionSprite.Count && i < MenuScript.TaskTextt.Length && !string.IsNullOrEmpty (MenuScript.TaskTextt [i]);
			MissionSlots [i].gameObject.SetActive (used);
			if (used) {
				MissionSlots [i].sprite = MyLevelMissionSprite [i];
				MissionSlots [i].transform.GetChild (0).GetComponent<Text> ().text = MenuScript.TaskTextt [i];
			}
		}
	}
}
