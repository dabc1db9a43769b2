/*
 * Counts down a level time limit while the game runs, ends the level as complete or as a time-up
 * failure, and shows the remaining time as "mm : ss" in TimerTxt. Each frame it reads
 * PlayArea.mYScript, DinoCollider.Is_LeveComplete and CityTaskScript.myScript. Is_Temp1 limits the
 * completion path to one run, and Is_LevelFail stops both the counting and the time-up check until
 * watchVideoContinue clears it.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameTimerHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake, before any Start runs, so GamePlayScript's Start can overwrite
	/// mf_LevelCompleteTimer through it.
	/// </summary>
	public static GameTimerHandler myScript;

	float waitTimer;
	bool isColorChange;
	int colorVal;
	[SerializeField]
	private Color BaseColor;
	[SerializeField]
	private Color AlertColor;
	int min;
	int sec;
	[SerializeField]
	public float mf_LevelCompleteTimer = 180;
	float _fColorChnageTime = 1F;
	float _fColorChnageTimeCu = 1F;
	public GameObject Obj;
	public GameObject Dinos;
	public bool Is_LevelFail;
	public bool Is_Temp1;
	bool allTasksDone;
	public float gameMode;
	public Text TimerTxt;

	void Awake () {
		myScript = this;
	}
	// Use this for initialization
	void Start () {
		TimerTxt.text = min.ToString ("00") + " : " + sec.ToString ("00");
		gameMode = PlayerPrefs.GetInt (MyGameprefs.GameMode);
	}

	/// <summary>
	/// Grants 60 more seconds after a fail, so a timer at 0 becomes 60 and reads "01 : 00".
	/// Clearing Is_LevelFail lets Update count down again.
	/// </summary>
	public void watchVideoContinue(){
		PlayArea.mYScript.PopUpLevelFail.transform.parent.gameObject.SetActive(false);
		mf_LevelCompleteTimer+=60;
		Is_LevelFail = false;
		Is_Temp1=false;
	}
	// Update is called once per frame
	void Update () {
		
		if (mf_LevelCompleteTimer > 0 && PlayArea.mYScript.Is_GameStarted && !allTasksDone && !Is_LevelFail) {
			mf_LevelCompleteTimer -= Time.deltaTime;
		}

		if (PlayArea.mYScript.Is_GameStarted ) {
			if (DinoCollider.Is_LeveComplete || mf_LevelCompleteTimer <= 0) {
				if (!Is_LevelFail) {
					if (DinoCollider.Is_LeveComplete && !Is_Temp1) {
						Obj.GetComponent<PlayArea>().LevelCompleteIn ();
						// Adds this level's score to the running total, and Is_Temp1 keeps it from
						// being added again on later frames.
						PlayerPrefs.SetInt (MyGameprefs.TotalScore, PlayerPrefs.GetInt (MyGameprefs.LevelScore) + PlayerPrefs.GetInt (MyGameprefs.TotalScore));
						Is_Temp1 = true;
					} else if (!DinoCollider.Is_LeveComplete) {
						print ("fail Due to  TimeUp");
						PlayArea.FailMsg = "Time Up!";
						Obj.GetComponent<PlayArea>().LevelFailIn ();
						Is_LevelFail = true;
					}
				}
			} 

			// if all the tasks completed Level won...
			else if (CityTaskScript.myScript.TargetCountDone == CityTaskScript.myScript.TargetCount && !Is_LevelFail && gameMode != 1f) {
				// allTasksDone freezes the countdown even if the win popup has not shown yet.
				allTasksDone = true;
				
				if (DinoCollider.Is_LeveComplete && !Is_Temp1) {
					Obj.GetComponent<PlayArea>().LevelCompleteIn ();
					PlayerPrefs.SetInt (MyGameprefs.TotalScore, PlayerPrefs.GetInt (MyGameprefs.LevelScore) + PlayerPrefs.GetInt (MyGameprefs.TotalScore));
					Is_Temp1 = true;
				}
			}
		}
		
		// Updating the Display Value...
		min = Mathf.CeilToInt (mf_LevelCompleteTimer) / 60;
		sec = (Mathf.CeilToInt (mf_LevelCompleteTimer) % 60);

		if (min <= 0 && sec <= 5) {
			TimerTxt.text = "<color=#FF0000FF>" + min.ToString ("00") + " : " + sec.ToString ("00") + "</color>";
		} else {
			TimerTxt.text = min.ToString ("00") + " : " + sec.ToString ("00");
		}
	}
}
