/*
 * Drives a level to its end through the base class's host and checks the game state, pages and
 * saved prefs that result. A level is won when its target count is met, and lost when health, time
 * or the animals left for the target run out. Started loads a level and sets Is_GameStarted
 * itself, so most tests skip the opening pop-ups. The static properties look up the scene's
 * singletons again on every read, because each scene load replaces them. Prefs set before Started
 * are the values the level reads on entry.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : Play
{
	static LevelInfo Info { get { return GameManager._instance.scr_LevelInfo; } }
	static PlayArea Pa { get { return PlayArea.mYScript; } }
	static GameTimerHandler Clock { get { return GameTimerHandler.myScript; } }

	/// <summary>
	/// Loads the level, lets half a second pass, then marks play as begun. This replaces closing
	/// the opening pop-ups, which LevelOnesClockRunsOutBeforeItsAnimalsAreTaken does by hand.
	/// </summary>
	static void Started(int level)
	{
		StartGame(level);
		Wait(0.5f);
		Pa.Is_GameStarted = true;
	}

	[Fact]
	public void KillingTheTargetWinsTheLevelUnlocksTheNextAndPaysTheReward()
	{
		PlayerPrefs.SetInt(MyGameprefs.Coinns, 100);
		PlayerPrefs.SetInt(MyGameprefs.LevelScore, 70);
		Started(1);
		for (int i = 0; i < 2; i++)
		{
			// The first animal is moved to a fixed point before each press, and two rounds of fire
			// are enough to reach LC on level 1.
			Info.mlist_Animals[0].transform.position = new Vector3(30, 0, 0);
			Assert.True(Host.Click("FireBtn"));
			Wait(1.2f);
			Assert.True(Host.Release("FireBtn"));
		}
		Assert.Equal(GameManager.e_GameState.LC, GameManager._instance.m_GameState);
		Wait(2);
		Assert.True(Pa.LevelCompletePage.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		// Coins rise from 100 to 400, so level 1 pays 300. UnLckLevels1 steps from 1 to 2, and
		// TotalScore ends at the 70 stored as LevelScore.
		Assert.Equal(400, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		Assert.Equal(70, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		// A forced fail after the win opens no fail popup or page, even 120 s later, and leaves
		// coins and score unchanged.
		Click("makeFailForce");
		Wait(120);
		Assert.False(Active("PopUpLevelFail"));
		Assert.False(Pa.LevelFailPage.activeSelf);
		Assert.True(Pa.LevelCompletePage.activeSelf);
		Assert.Equal(400, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		Assert.Equal(70, PlayerPrefs.GetInt(MyGameprefs.TotalScore));
		// Retry reloads the level, and the complete page must be hidden again afterwards.
		Click("Retry");
		Wait(4);
		Pa.Is_GameStarted = true;
		Wait(2.5f);
		Assert.False(Pa.LevelCompletePage.activeSelf);
	}

	[Fact]
	public void LevelCompletesOnlyFromPlayAndOnlyOnce()
	{
		Started(2);
		// The target count is met directly, so only the game state decides whether Check_LC
		// completes the level.
		Info._iTargetDoneCount = Info._iLevelTargets;
		GameManager._instance.m_GameState = GameManager.e_GameState.LF;
		Info.Check_LC();
		Wait(2.5f);
		Assert.False(Pa.LevelCompletePage.activeSelf);
		GameManager._instance.m_GameState = GameManager.e_GameState.GamePlay;
		// Two Check_LC calls and a direct LevelCompleteIn still pay 600 coins once on fresh prefs
		// and unlock only one step, from 2 to 3.
		Info.Check_LC();
		Info.Check_LC();
		Pa.LevelCompleteIn();
		Wait(2.5f);
		Assert.True(Pa.LevelCompletePage.activeSelf);
		Assert.Equal(600, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
	}

	[Theory]
	[InlineData(1, 3, 3)]
	[InlineData(15, 15, 15)]
	public void TheNextLevelUnlocksOnlyFromTheHighestUnlockedOneAndWithinFifteen(int level, int unlocked, int after)
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, unlocked);
		Started(level);
		Pa.LevelUpPopup();
		Assert.Equal(after, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
	}

	[Fact]
	public void AnimalsAreTakenOnTheirOwnAndByTheRKey()
	{
		// No Started here, so the level's own timing runs from load. At 23 s all 8 animals remain,
		// and by 24.5 s one has been taken with no input.
		StartGame(2);
		Wait(4 + 19);
		Assert.Equal(8, Info.mlist_Animals.Count);
		Wait(1.5f);
		Assert.Equal(7, Info.mlist_Animals.Count);
		Assert.Equal(7, Info._iTotalAnimals);
		Assert.Equal("Alive : 7", Txt("AliveCount"));
		// The kill message pairs two names from a fixed set of four.
		Assert.Matches("^(Rex|Spike|Blue|Tank) Killed (Rex|Spike|Blue|Tank)$", Txt("RandName"));
		Wait(0.5f);
		// The removal effect shows at full scale and shrinks to nothing within 1.5 s.
		Assert.Equal(1, Pa.mg_RemoveEffect.transform.localScale.x, 2);
		Wait(1.5f);
		Assert.Equal(0, Pa.mg_RemoveEffect.transform.localScale.x, 2);
		// Each one-frame R press takes one animal at once, and another goes on its own within the
		// next 40 s.
		Hold(KeyCode.R, Host.Frame);
		Assert.Equal(6, Info._iTotalAnimals);
		Wait(40);
		Assert.Equal(5, Info._iTotalAnimals);
		Hold(KeyCode.R, Host.Frame);
		Assert.Equal(4, Info._iTotalAnimals);
		// Level 2 asks for 5 kills, so 4 animals left cannot meet the target and the state turns
		// LF.
		Assert.Equal(GameManager.e_GameState.LF, GameManager._instance.m_GameState);
	}

	[Fact]
	public void TooFewAnimalsLeftForTheTargetFailsTheLevel()
	{
		Started(1);
		// Three removals on level 1 still leave enough animals for the target. The fourth does
		// not, and the state turns LF at once.
		for (int i = 0; i < 3; i++)
			Hold(KeyCode.R, Host.Frame);
		Assert.Equal(GameManager.e_GameState.GamePlay, GameManager._instance.m_GameState);
		Hold(KeyCode.R, Host.Frame);
		Assert.Equal(GameManager.e_GameState.LF, GameManager._instance.m_GameState);
		Wait(2);
		Assert.True(Pa.LevelFailPage.activeSelf);
		Assert.Equal(" OPPONENT WON THE MATCH ", Txt("WinStatus"));
	}

	[Fact]
	public void LevelOnesClockRunsOutBeforeItsAnimalsAreTaken()
	{
		// The test closes the two pop-ups itself. After 124.5 s the time message shows, but the
		// state stays GamePlay while the video is offered.
		StartGame(1);
		Click("closeBtn");
		Click("HelpcloseBtn");
		Wait(4 + 120.5f);
		Assert.Equal("Watch Video to Get Time", Txt("FailMsg"));
		Assert.Equal(GameManager.e_GameState.GamePlay, GameManager._instance.m_GameState);
	}

	[Fact]
	public void HealthOrTimeRunsOutAndTheVideoContinues()
	{
		Started(2);
		// 70 damage followed by a forced fail shows the health message. The video then sets health
		// to 80 and clears Is_LevelFail.
		Dc.ApplyDamagetoDino(70);
		Click("makeFailForce");
		Assert.True(Active("PopUpLevelFail"));
		Assert.Equal("Watch Video to Get Health", Txt("FailMsg"));
		Assert.True(Clock.Is_LevelFail);
		Click("WatchVideo");
		Assert.Equal(80, Dc.MainDino_player.DinoHealth);
		Assert.False(Active("PopUpLevelFail"));
		Assert.False(Clock.Is_LevelFail);
		// A one-second timer runs out within 1.2 s and the message switches to time.
		Clock.mf_LevelCompleteTimer = 1;
		Wait(1.2f);
		Assert.Equal("Watch Video to Get Time", Txt("FailMsg"));
		Assert.Equal("Time Up!", PlayArea.FailMsg);
		Click("TimesUpIn");
		Assert.True(Pa.Sound_TimeUp.GetComponent<AudioSource>().isPlaying);
		// The time video gives back about 60 s, and the countdown then resumes.
		Click("WatchVideo");
		Assert.False(Active("PopUpLevelFail"));
		Assert.InRange(Clock.mf_LevelCompleteTimer, 59, 60);
		Wait(1);
		Assert.InRange(Clock.mf_LevelCompleteTimer, 58, 59);
		Click("makeFailForce");
		// DummyResume sets health to 100. Fatal damage after that goes straight to the fail page
		// and LF, with no popup.
		Click("DummyResume");
		Assert.Equal(100, Dc.MainDino_player.DinoHealth);
		Assert.False(Active("PopUpLevelFail"));
		Dc.ApplyDamagetoDino(100);
		Assert.True(Pa.LevelFailPage.activeSelf);
		Assert.Equal(GameManager.e_GameState.LF, GameManager._instance.m_GameState);
	}

	[Fact]
	public void TheClockShowsMinutesAndSecondsRedAtTheEndThenTimeUp()
	{
		Started(2);
		// 66.5 s less one frame shows as 01 : 07, so seconds round up. At 5.5 s less 0.6 s the
		// timer holds 4.9, which shows as 05 in red.
		Clock.mf_LevelCompleteTimer = 66.5f;
		Wait(Host.Frame);
		Assert.Equal("01 : 07", Txt("Timer"));
		Clock.mf_LevelCompleteTimer = 5.5f;
		Wait(0.6f);
		Assert.Equal("<color=#FF0000FF>00 : 05</color>", Txt("Timer"));
		Wait(5.5f);
		Assert.True(Clock.Is_LevelFail);
		Assert.True(Active("PopUpLevelFail"));
		Click("CloseTimePop");
		Wait(1.1f);
		Assert.True(Pa.LevelFailPage.activeSelf);
		Assert.False(Active("PopUpLevelFail"));
	}

	[Fact]
	public void PauseRetryAndHome()
	{
		Started(2);
		Click("PauseBtn");
		Assert.True(Pa.PausePage.activeSelf);
		// At timeScale 0 the timer holds its value for a full second; once closed, it falls by
		// more than 0.9 s in one second.
		Assert.Equal(0, Time.timeScale);
		float t = Clock.mf_LevelCompleteTimer;
		Wait(1);
		Assert.Equal(t, Clock.mf_LevelCompleteTimer);
		Click("closeBtnPause");
		Assert.Equal(1, Time.timeScale);
		Wait(1);
		Assert.True(Clock.mf_LevelCompleteTimer < t - 0.9f);
		Click("PauseBtn");
		// Retry from pause reloads the same level at timeScale 1. Home opens the menu on the
		// upgrade page.
		Click("Retry");
		Wait(0.5f);
		Assert.Equal("Ingame_BK", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, CityTaskScript.myScript.CurrentLevel);
		Click("PauseBtn");
		Click("Home_btn");
		Wait(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(MenuScript.myScript.Upgrade_Ui.activeSelf);
		Assert.False(MenuScript.myScript.Menu_Ui.activeSelf);
	}

	[Fact]
	public void MissionPanelZoomCameraMapHelpHintAndTheCKey()
	{
		Started(2);
		GameObject panel = Obj("MissionPanel");
		// Mission_btn moves the panel between y 150 and y 18 in under 0.6 s.
		Click("Mission_btn");
		Wait(0.6f);
		Assert.Equal(150, panel.transform.localPosition.y, 1);
		Click("Mission_btn");
		Wait(0.6f);
		Assert.Equal(18, panel.transform.localPosition.y, 1);
		Click("ZoomBtn");
		Assert.Equal(40, Camera.main.fieldOfView);
		Assert.Equal(40, GamePlayScript.mee.pointerCam.fieldOfView);
		Click("ZoomBtn");
		Assert.Equal(60, Camera.main.fieldOfView);
		// cameraBtn steps the camera parent through the CamPos entries: one click gives index 1,
		// and two more give index 0 again.
		Click("cameraBtn");
		Assert.Same(Dc.MainDino_player.CamPos[1].transform, Camera.main.transform.parent);
		Click("cameraBtn");
		Click("cameraBtn");
		Assert.Same(Dc.MainDino_player.CamPos[0].transform, Camera.main.transform.parent);
		GameObject mini = GamePlayScript.mee.MinmapCam;
		// The legend map pauses play and detaches the minimap camera. Closing it restores size 80,
		// mask 2, the dino as parent and a local position 800 above.
		Click("miniMap_btn");
		Assert.True(GamePlayScript.mee.LegendMapObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(300, mini.GetComponent<Camera>().orthographicSize);
		Assert.Equal(1, mini.GetComponent<Camera>().cullingMask);
		Assert.Null(mini.transform.parent);
		Click("legendMap_btn");
		Assert.True(GamePlayScript.dragBegin);
		Click("StopDrag");
		Assert.False(GamePlayScript.dragBegin);
		Click("closeBtnPause");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(80, mini.GetComponent<Camera>().orthographicSize);
		Assert.Equal(2, mini.GetComponent<Camera>().cullingMask);
		Assert.Same(Dc.transform, mini.transform.parent);
		Assert.Equal(new Vector3(0, 800, 0), mini.transform.localPosition);
		Click("HelpBtn");
		Assert.True(Pa.mg_HelpObj.activeSelf);
		// Is_GameStarted is cleared first, so the test can show that closing the hint sets it
		// again.
		Pa.Is_GameStarted = false;
		Click("HintBtn");
		Wait(2);
		Assert.Equal(1, Pa.mg_ContinueHint.transform.localScale.x, 2);
		Click("HintClose");
		Assert.False(Pa.mg_HintObj.activeSelf);
		Assert.True(Pa.Is_GameStarted);
		// A one-frame C press shows the level 2 target counter.
		Hold(KeyCode.C, Host.Frame);
		Assert.Equal("Targets : 1 / 5", Txt("TargetCount"));
	}
}
