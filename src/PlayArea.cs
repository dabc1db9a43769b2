/*
 * Drives the in-game screens of a level: the pause, mission-complete, level-complete and
 * level-fail pages, along with the HUD texts for targets, alive count, shields and timers and the
 * sounds tied to them. The static mYScript, set in Awake, exposes the instance, and the class
 * calls into the DinoController, GameTimerHandler, GameManager and AdManager singletons. A win
 * runs LevelCompleteIn and, two seconds later, LevelUpPopup, which pays coins and advances unlock
 * progress in PlayerPrefs. A loss runs LevelFailIn to offer a rewarded video, and LevelFailPopUp
 * then shows the final fail page. Scene changes set Loading_RS.levelName and load the Loading
 * scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class PlayArea : MonoBehaviour
{
	#region PublicVariables
	public Text Text_TargetCount;
	public Text Text_AliveCount;
	public bool Is_GameStarted = false;
	public GameObject Sound_TimeUp;
	public GameObject Sound_LevelComp;
	public GameObject Sound_LevelComp2;
	public GameObject Sound_LevelFail;
	public GameObject Sound_LevelFail2;
	public AudioSource Sound_Blast1;
	public AudioSource Sound_Blast2;
	public AudioSource Sound_tankShoot;
	public AudioSource Sound_tankmove;
	public AudioSource Sound_Human;
	public AudioSource Sound_Button;
	#endregion

	#region PrivateVariables
	/// <summary>
	/// Holds the most recently awakened instance; the click handlers play Sound_Button through it.
	/// </summary>
	public static PlayArea mYScript = null;
	/// <summary>
	/// Read from an int pref; an unset key reads as 0, so only a stored value of 1 blanks the
	/// target counter.
	/// </summary>
	private float gameMode;
	public GameObject[] mg_ShootingControls;
	public GameObject[] mg_NormalControls;
	public GameObject mg_BtnFlammer;
	public GameObject mg_ConnectingPage;
	public static bool IsIn_missionComplete = false;
	/// <summary>
	/// Makes LevelCompleteIn act once per scene instance, so repeated win events do not replay the
	/// sound or schedule extra popups.
	/// </summary>
	private bool _isLC = false;
	/// <summary>
	/// An instance field, so it starts false again whenever the scene reloads.
	/// </summary>
	private bool _isRewarded = false;
	public GameObject PopUpLevelFail;
	public GameObject PopUpLevel2Fail;
	public GameObject LevelCompletePage;
	public GameObject LevelFailPage;
	public GameObject PausePage;
	public GameObject MissionCompletePage;
	/// <summary>
	/// Set when the failure came from health rather than time; it picks the fail message and the
	/// win-status text, decides which continue action ResumeGamePlay runs, and is cleared after a
	/// successful health video.
	/// </summary>
	public bool _isHeathEffected = false;
	public static string FailMsg;
	public Text Failmsg_txt;
	public Text Text_WinStatus;
	public GameObject mg_BloodEffect;
	public GameObject mg_FadeObj;
	public GameObject mg_BtnUnlockAllUpgrades;
	public GameObject mg_BtnUnlockAllLevels;
	#endregion

	#region LevelChanges
	[Header("================== EXTRA ==================")]
	public GameObject mg_GunActivatePopup;
	public Text Text_Timer;
	public Text Text_ShieldCount;
	public GameObject mg_HelpObj;
	public GameObject mg_ShooyingHelp;
	public GameObject mg_HintObj;
	public GameObject mg_ContinueHint;
	private int _iCurrentAliveCount;
	public List<string> _sRandomNames;
	public GameObject mg_RemoveEffect;
	public Text Text_RandName;
	#endregion

	#region DefaultLoad
	void Awake ()
	{
		mYScript = this;
	}

	void Start ()
	{
		// Static fields keep their values across scene loads, so these flags are reset at the
		// start of each match.
		IsIn_missionComplete = false;
		DinoCollider.Is_LeveComplete = false;
		gameMode = PlayerPrefs.GetInt (MyGameprefs.GameMode);

		if (gameMode == 1)
		{
			Text_TargetCount.text = string.Empty;
		}
		// Hides unlock-all buttons the player no longer needs before play starts.
		Check_BtnVis ();

		Text_ShieldCount.text = string.Empty + MyGameprefs._iShieldCount;

		if (AdManager.instance)
		{
			// The third argument is 0 here, while the fail page passes the coin total.
			AdManager.instance.RunActions (AdManager.PageType.InGame, PlayerPrefs.GetInt (MyGameprefs.Current1Level), 0);
		}
	}
	#endregion

	#region ShootingPart
	/// <summary>
	/// The parameter affects only the shooting controls; normal controls are always re-enabled and
	/// the screen fade runs.
	/// </summary>
	public void Check_ShootingControls (bool enable = false)
	{
		for (int i = 0; i < mg_ShootingControls.Length; i++)
		{
			mg_ShootingControls [i].SetActive (enable);
		}
		Check_NormalControls (true);
		Call_FadeEffect ();
	}

	public void Check_NormalControls (bool enable = false)
	{
		for (int i = 0; i < mg_NormalControls.Length; i++)
		{
			mg_NormalControls [i].SetActive (enable);
		}
		// Any control switch also stops fast running.
		DinoController.myScript._canRunFast = false;
	}
	#endregion

	#region AllClickMethod
	/// <summary>
	/// The page is shown before timeScale drops to 0; PauseOut restores both.
	/// </summary>
	public void PauseClick ()
	{
		mYScript.Sound_Button.Play ();
		PauseIn ();
		TimeOff ();
	}

	public void RetryLevel ()
	{
		mYScript.Sound_Button.Play ();
		// Time.timeScale is global and persists across scene loads, so it is reset to 1 first or
		// the next scene would start frozen after a pause.
		Time.timeScale = 1;
		Loading_RS.levelName = Application.loadedLevelName;
		Application.LoadLevel ("Loading");
	}

	public void HomePage ()
	{
		Time.timeScale = 1;
		mYScript.Sound_Button.Play ();
		MenuScript.ComingForLevels = true;
		Loading_RS.levelName = "Menu";
		Application.LoadLevel ("Loading");
	}

	public void removeMissionOut ()
	{
	}
	#endregion

	#region PauseMethods
	void PauseIn ()
	{
		PausePage.SetActive (true);
	}

	void PauseOut ()
	{
		Time.timeScale = 1;
		mYScript.Sound_Button.Play ();
		PausePage.SetActive (false);
	}

	void TimeOff ()
	{
		Time.timeScale = 0;
	}
	#endregion

	#region MissionCompleteMethods
	public void MissionCompleteIn ()
	{
		Sound_LevelComp.GetComponent<AudioSource> ().Play ();
		if (Application.loadedLevelName == MenuScript.MainGameScene)
		{
			DinoController.myScript.MakeIdle ();
		}
		// Invoke looks the method up by name and counts scaled time, so renaming MissionUpPopup
		// breaks it silently and a paused game delays it. Unlike LevelCompleteIn this has no
		// guard, so each call schedules another popup.
		Invoke ("MissionUpPopup", 1f);
	}

	public void MissionUpPopup ()
	{
		Sound_LevelComp2.GetComponent<AudioSource> ().Play ();
		MissionCompletePage.SetActive (true);
	}

	public void CloseMissionCompletpage ()
	{
		mYScript.Sound_Button.Play ();
		IsIn_missionComplete = false;
		MissionCompletePage.SetActive (false);
	}
	#endregion

	#region LevelCompleteMethods
	public void LevelCompleteIn ()
	{
		if (!_isLC)
		{
			DinoCollider.mb_SimTargetsDone = false;
			_isLC = true;
			DinoController.myScript.MakeIdle ();
			// Named Invoke after 2 scaled seconds; the method name must stay LevelUpPopup.
			Invoke ("LevelUpPopup", 2f);
			Sound_LevelComp.GetComponent<AudioSource> ().Play ();
		}
	}

	public void LevelUpPopup ()
	{
		Sound_LevelComp2.GetComponent<AudioSource> ().Play ();
		LevelCompletePage.SetActive (true);
		// Check_BtnVis reads the unlock count before CheckUnLocks raises it.
		Check_BtnVis ();
		CheckUnLocks ();
		// The level's reward, 300 coins per level number, is granted once.
		if (!_isRewarded)
		{
			_isRewarded = true;
			// Adds the current level number times 300, so finishing level 4 adds 1200 coins to the
			// stored total.
			PlayerPrefs.SetInt (MyGameprefs.Coinns, PlayerPrefs.GetInt (MyGameprefs.Coinns) + PlayerPrefs.GetInt (MyGameprefs.Current1Level) * 300);
		}
	}
	#endregion

	#region LevelFailMethods
	public void makeFailForce ()
	{
		// Is_LevelFail is set before LevelFailIn runs, so a second health-based failure is
		// ignored, as is one after the level is won.
		if (!GameTimerHandler.myScript.Is_LevelFail && !DinoCollider.Is_LeveComplete)
		{
			Debug.Log ("----- Health BAsed");
			GameTimerHandler.myScript.Is_LevelFail = true;
			_isHeathEffected = true;
			LevelFailIn ();
			// Is_Temp1 is set only after the fail popup has been opened.
			GameTimerHandler.myScript.Is_Temp1 = true;
		}
	}

	public void DummyResume ()
	{
		DinoController.myScript.Call_VideoSuccessEvent ();
	}

	public void ResumeGamePlay ()
	{
		// Only a true result does anything; on false the fail popup stays open. A health failure
		// revives through the dino and clears the flag, while a time failure asks GameTimerHandler
		// to continue.
		AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result)
			{
				if (result)
				{
					if (_isHeathEffected)
					{
						DinoController.myScript.Call_VideoSuccessEvent ();
						_isHeathEffected = false;
					}
					else
						GameTimerHandler.myScript.watchVideoContinue ();
				
				}
		});
	}

	public void LevelFailIn ()
	{
		Sound_LevelFail.GetComponent<AudioSource> ().Play ();
		// Every game scene drives its dino with DinoController.
		if (Application.loadedLevelName == MenuScript.MainGameScene)
		{
			DinoController.myScript.MakeIdle ();
		}
		else
		{
			DinoController.myScript.MakeIdle ();
		}
		// The parent container of the first popup is enabled, together with the second popup.
		PopUpLevelFail.transform.parent.gameObject.SetActive (true);
		PopUpLevel2Fail.SetActive (true);

		if (_isHeathEffected)
			Failmsg_txt.text = "Watch Video to Get Health";
		else 
			Failmsg_txt.text = "Watch Video to Get Time";
	}

	public void LevelFailPopUp ()
	{
		// Set here as well, because the time-based path reaches this method through CloseTimePop
		// without passing through makeFailForce.
		GameTimerHandler.myScript.Is_LevelFail = true;
		Sound_LevelFail2.GetComponent<AudioSource> ().Play ();
		if (_isHeathEffected)
			Text_WinStatus.text = " ";
		else
			Text_WinStatus.text = " OPPONENT WON THE MATCH ";
		// The video-offer container is hidden before the final fail page appears.
		PopUpLevelFail.transform.parent.gameObject.SetActive (false);
		LevelFailPage.SetActive (true);
		Check_BtnVis ();

		if (AdManager.instance)
		{
			AdManager.instance.RunActions (AdManager.PageType.LF, PlayerPrefs.GetInt (MyGameprefs.Current1Level), PlayerPrefs.GetInt (MyGameprefs.Coinns));
		}
	}

	public void TimesUpIn ()
	{
		Sound_TimeUp.GetComponent<AudioSource> ().Play ();
	}

	public void CloseTimePop ()
	{
		mYScript.Sound_Button.Play ();
		// Named Invoke with a one-second scaled delay.
		Invoke ("LevelFailPopUp", 1);
	}
	#endregion

	void CheckUnLocks ()
	{
		// Unlock progress changes only in the main game scene.
		if (Application.loadedLevelName == MenuScript.MainGameScene)
		{
			// Progress advances only when the level just played is the highest unlocked one. For
			// example, unlocked 5 and current 5 gives 6; replaying level 3 changes nothing. The count
			// stays within the 15 levels.
			if (CityTaskScript.myScript.CurrentLevel == PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1))
			{
				PlayerPrefs.SetInt (MyGameprefs.UnLckLevels1, Mathf.Min (PlayerPrefs.GetInt (MyGameprefs.Current1Level) + 1, 15));
			}
		}
	}

	#region AllEffects
	public void Call_BloodEffect ()
	{
		// The fade coroutine runs on this object, so it stops if this object is disabled or
		// destroyed.
		StartCoroutine (mg_BloodEffect.GetComponent<FadeInOut> ().Call_Fade (0.1f));
	}

	public void Call_FadeEffect ()
	{
		StartCoroutine (mg_FadeObj.GetComponent<FadeInOut> ().Call_Fade (0.25f));
	}

	public void Call_FBShare ()
	{
		if (AdManager.instance)
		{
			AdManager.instance.FacebookShare (0);
		}
	}
	#endregion

	public void Check_BtnVis ()
	{
		// At 15 or more unlocked levels the unlock-all-levels button is hidden; nothing here shows
		// it again.
		if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) >= 15)
		{
			mg_BtnUnlockAllLevels.SetActive (false);
		}

		bool _allDinosUnlocked = true;
		// Checks keys dino0 through dino13 for the exact string "true" and stops at the first
		// miss; for example, if dino5 is unset, the upgrades button stays visible.
		for (int i = 0; i < 14; i++)
		{
			if (PlayerPrefs.GetString ("dino" + i) != "true")
			{
				_allDinosUnlocked = false;
				break;
			}
		}
		if (_allDinosUnlocked)
		{
			mg_BtnUnlockAllUpgrades.SetActive (false);
			Debug.Log ("---- Disable All Upgrade Btn");
		}
	}

	public void Show_Help ()
	{
		mg_HelpObj.SetActive (true);
	}

	#region LevelBased
	public void Show_GunActivate ()
	{
		mg_GunActivatePopup.SetActive (true);
		// Started by name after a 0.1-second delay; the countdown then shows 3, 2, 1 and 0 one
		// scaled second apart, enables the guns and, on level 1, shows the shooting help.
		StartCoroutine ("SetTime", 0.1f);
	}

	IEnumerator SetTime (float delay)
	{
		yield return new WaitForSeconds (delay);
		Text_Timer.text = "3 sec";
		yield return new WaitForSeconds (1);
		Text_Timer.text = "2 sec";
		yield return new WaitForSeconds (1);
		Text_Timer.text = "1 sec";
		yield return new WaitForSeconds (1);
		Text_Timer.text = "0 sec";
		mg_GunActivatePopup.SetActive (false);
		DinoController.myScript.MainDino_player.GunsStatus (true);
		if (PlayerPrefs.GetInt (MyGameprefs.Current1Level) == 1)
			ShowShootingHelp (true);
	}

	public void ShowShootingHelp (bool _enable)
	{
		mg_ShooyingHelp.SetActive (_enable);
	}

	public void HintClose ()
	{
		mg_HintObj.SetActive (false);
		// Play begins when the hint closes or when the connecting page is dismissed.
		Is_GameStarted = true;
	}

	public void Call_HintObj ()
	{
		mg_HintObj.SetActive (true);
		// After 1.5 seconds, the continue hint springs to full scale over 0.25 seconds.
		iTween.ScaleTo (mg_ContinueHint.gameObject, iTween.Hash ("scale", Vector3.one, "delay", 1.5f, "time", 0.25f, "easetype", iTween.EaseType.spring));
	}

	public void EnableShieldPower ()
	{
		// The shield count is a static field, so it carries across scenes; at zero the call does
		// nothing.
		if (MyGameprefs._iShieldCount > 0)
		{
			MyGameprefs._iShieldCount--;
			Text_ShieldCount.text = string.Empty + MyGameprefs._iShieldCount;
			DinoController.myScript.MainDino_player.Set_ShieldPower ();
		}
	}

	public void UpdateTargetStatus ()
	{
		// The shown value is the sum of the level's total animals and its alive count, for example
		// 10 + 3 = 13.
		_iCurrentAliveCount = GameManager._instance.scr_LevelInfo._iTotalAnimals + GameManager._instance.scr_LevelInfo._iAliveCount;
		Text_AliveCount.text = "Alive : " + _iCurrentAliveCount;
		Text_TargetCount.text = "Targets : " + GameManager._instance.scr_LevelInfo._iTargetDoneCount + " / "
		+ GameManager._instance.scr_LevelInfo._iLevelTargets;
		// The completion check runs after both texts are refreshed.
		GameManager._instance.scr_LevelInfo.Check_LC ();
	}

	void Update ()
	{
		// Each press of C adds one completed target, up to the level's target count, and reruns
		// the HUD update and completion check; for example, 4/5 becomes 5/5, and further presses
		// do nothing.
		if (Input.GetKeyDown (KeyCode.C))
		{
			if (GameManager._instance.scr_LevelInfo._iTargetDoneCount < GameManager._instance.scr_LevelInfo._iLevelTargets)
			{
				GameManager._instance.scr_LevelInfo._iTargetDoneCount += 1;
				mYScript.UpdateTargetStatus ();
			}
		}	
	}

	public void Check_ConnectingPage (bool _enable)
	{
		mg_ConnectingPage.SetActive (_enable);
		if (!_enable)
		{
			Is_GameStarted = true;
			// GameManager is told to run RemoveRandomAnimal 20 scaled seconds after play starts.
			GameManager._instance.Invoke ("RemoveRandomAnimal", 20);
		}
	}

	public void Show_RemoveAnimalEffect ()
	{
		// Integer Random.Range excludes its upper bound, so both picks are valid indices, drawn
		// independently; the list needs at least one name.
		int _killer = Random.Range (0, _sRandomNames.Count);
		int _killed = Random.Range (0, _sRandomNames.Count);
		Text_RandName.text = _sRandomNames [_killer] + " Killed " + _sRandomNames [_killed];
		iTween.ScaleTo (mg_RemoveEffect.gameObject, iTween.Hash ("Scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		// The banner pops in over 0.5 seconds and shrinks back to zero after a 1.5-second delay.
		iTween.ScaleTo (mg_RemoveEffect.gameObject, iTween.Hash ("Scale", Vector3.zero, "time", 0.25f, "Delay", 1.5f, "easetype", iTween.EaseType.spring));
	}
	#endregion
}
