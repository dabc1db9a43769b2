using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level page: steps the chosen level within the levels and shows its picture and number.
/// </summary>
public class LevelSelectionPage : MonoBehaviour {

	public static int CurrentLevel = 1;
	public static LevelSelectionPage mee;
	public Text Text_LevelNum;

	void Awake () {
		mee = this;
	}

	void OnEnable () {
		ShowLevel ();
	}

	public void PrevLevel () {
		CurrentLevel = Mathf.Clamp (CurrentLevel - 1, 1, MenuScript.myScript.MissionsInLevel.Length);
		ShowLevel ();
	}

	public void NextLevel () {
		CurrentLevel = Mathf.Clamp (CurrentLevel + 1, 1, MenuScript.myScript.MissionsInLevel.Length);
		ShowLevel ();
	}

	void ShowLevel () {
		MenuScript.myScript.Level_imge.sprite = MenuScript.myScript.MissionsInLevel [CurrentLevel - 1].lvlimage;
		Text_LevelNum.text = "LEVEL " + CurrentLevel;
	}
}
