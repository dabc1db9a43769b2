/*
 * Drives the menu scene through its buttons and checks the open pages, the page stack in
 * lastPage_opened and the prefs that buying, choosing and starting write. MenuClick is used where
 * the next click must land after the menu's lockout. Plain Click is used where a scene load or a
 * timed effect has to be caught at once. LevelPage reaches the level page through the dino page,
 * which leaves Menu and Upgrade on the stack. Prefs set before StartMenu are read on load; when
 * they change later, Check_BtnVis has to be called to pick up the change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	static MenuScript Ms { get { return MenuScript.myScript; } }

	static void LevelPage()
	{
		StartMenu();
		MenuClick("MenuPlay");
		MenuClick("DinoPlay");
	}

	[Fact]
	public void LoadingOpensTheMenuWithFirstRunDefaults()
	{
		// Loading writes the first-run defaults but leaves coins alone, and the menu shows the
		// coins as they were set.
		PlayerPrefs.SetInt(MyGameprefs.Coinns, 250);
		StartMenu();
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameprefs.GameMode));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameprefs.GameTheme));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		// Fifteen UnLckDino flags, numbered 1 to 15, are written as "false".
		for (int i = 1; i <= 15; i++)
			Assert.Equal("false", PlayerPrefs.GetString("UnLckDino" + i));
		Assert.True(Ms.Menu_Ui.activeSelf);
		Assert.Equal("250", Txt("MenuCoins"));
		Assert.True(Ms.Sound_Menu.isPlaying);
		Assert.Equal(0, Ms.Shuuter.fillAmount, 2);
	}

	[Fact]
	public void PagesOpenFromTheirButtons()
	{
		StartMenu();
		MenuClick("set_btn");
		Assert.True(Ms.Settings_Ui.activeSelf);
		Assert.False(Ms.Menu_Ui.activeSelf);
		MenuClick("Back_btn");
		Assert.True(Ms.Menu_Ui.activeSelf);
		Assert.False(Ms.Settings_Ui.activeSelf);
		MenuClick("MenuPlay");
		Assert.True(Ms.Upgrade_Ui.activeSelf);
		MenuClick("NextDino");
		// With no coins set, buying the next dino opens Nocash instead of buying.
		MenuClick("DinoBuy");
		Assert.True(Ms.Nocash_Ui.activeSelf);
		MenuClick("CloseNoCash");
		Assert.False(Ms.Nocash_Ui.activeSelf);
		MenuClick("DinoPlay");
		Assert.True(Ms.LevelSelection_Ui.activeSelf);
		MenuClick("Back_btn");
		Assert.True(Ms.Upgrade_Ui.activeSelf);
		MenuClick("DinoBuy");
		MenuClick("Store_btn");
		Assert.True(Ms.Store_Ui.activeSelf);
		Assert.False(Ms.Nocash_Ui.activeSelf);
		Assert.False(Ms.Upgrade_Ui.activeSelf);
		MenuClick("Back_btn");
		Assert.True(Ms.Upgrade_Ui.activeSelf);
		Assert.False(Ms.Store_Ui.activeSelf);
		MenuClick("Back_btn");
		Assert.True(Ms.Menu_Ui.activeSelf);
		Assert.False(Ms.Upgrade_Ui.activeSelf);
		StartMenu();
		// ls_selection opens the levels straight from the menu, so only Menu is on the stack and
		// Back returns there.
		MenuClick("ls_selection");
		Assert.True(Ms.LevelSelection_Ui.activeSelf);
		Assert.False(Ms.Upgrade_Ui.activeSelf);
		Assert.Equal(new[] { Ms.Menu_Ui }, Ms.lastPage_opened);
		MenuClick("Back_btn");
		Assert.True(Ms.Menu_Ui.activeSelf);
		Assert.False(Ms.LevelSelection_Ui.activeSelf);
		MenuClick("Store_btn");
		Assert.True(Ms.Store_Ui.activeSelf);
	}

	[Fact]
	public void BackReturnsThroughThePageStackInOrder()
	{
		LevelPage();
		// Each Back pops one page, so two presses empty the stack.
		Assert.Equal(new[] { Ms.Menu_Ui, Ms.Upgrade_Ui }, Ms.lastPage_opened);
		MenuClick("Back_btn");
		Assert.True(Ms.Upgrade_Ui.activeSelf);
		Assert.False(Ms.LevelSelection_Ui.activeSelf);
		MenuClick("Back_btn");
		Assert.True(Ms.Menu_Ui.activeSelf);
		Assert.False(Ms.Upgrade_Ui.activeSelf);
		Assert.Empty(Ms.lastPage_opened);
	}

	[Fact]
	public void ABoughtAndChosenDinoIsTheOneTheGameShows()
	{
		// Buying dino 1 takes coins from 1500 to 500, a price of 1000, and stores "true" under
		// dino1.
		PlayerPrefs.SetInt(MyGameprefs.Coinns, 1500);
		StartMenu();
		MenuClick("MenuPlay");
		MenuClick("NextDino");
		Assert.True(Ms.Dinosaurs[1].activeSelf);
		Assert.False(Ms.Dinosaurs[0].activeSelf);
		MenuClick("DinoBuy");
		Assert.Equal("true", PlayerPrefs.GetString("dino1"));
		Assert.Equal(500, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		// DinoPlay saves the shown dino as SelectedDino, and the game scene then makes MyDino[1]
		// the player.
		MenuClick("DinoPlay");
		Assert.Equal(1, PlayerPrefs.GetInt(MyGameprefs.SelectedDino));
		MenuClick("LevelPlay");
		Wait(1);
		Assert.Equal("Ingame_BK", Application.loadedLevelName);
		Assert.Same(DinoController.myScript.MyDino[1].GetComponent<Dino_Obj>(), DinoController.myScript.MainDino_player);
		Assert.True(DinoController.myScript.MyDino[1].activeSelf);
	}

	[Fact]
	public void TheDinoPageOpensOnTheChosenDinoAndStepsFromIt()
	{
		// The dino page opens on SelectedDino, and NextDino steps from index 3 to index 4.
		PlayerPrefs.SetInt(MyGameprefs.SelectedDino, 3);
		StartMenu();
		MenuClick("MenuPlay");
		Assert.True(Ms.Dinosaurs[3].activeSelf);
		Assert.False(Ms.Dinosaurs[0].activeSelf);
		MenuClick("NextDino");
		Assert.True(Ms.Dinosaurs[4].activeSelf);
		Assert.False(Ms.Dinosaurs[3].activeSelf);
	}

	[Fact]
	public void DinoBuyWithTooFewCoinsOpensNoCashAndBuysNothing()
	{
		PlayerPrefs.SetInt(MyGameprefs.Coinns, 999);
		StartMenu();
		MenuClick("MenuPlay");
		// PrevDino wraps from index 0 to index 13. At 999 coins nothing is stored, coins stay the
		// same and SelectedDino stays 0.
		MenuClick("PrevDino");
		Assert.True(Ms.Dinosaurs[13].activeSelf);
		MenuClick("DinoBuy");
		Assert.True(Ms.Nocash_Ui.activeSelf);
		Assert.Equal("", PlayerPrefs.GetString("dino13"));
		Assert.Equal(999, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		MenuClick("DinoPlay");
		Assert.Equal(0, PlayerPrefs.GetInt(MyGameprefs.SelectedDino));
	}

	[Fact]
	public void LevelPageStepsLevelsAndPlaysTheChosenOne()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 5);
		// The page opens on the highest unlocked level. Images are zero-based, so level 5 is index
		// 4 and index 5 shows locked.
		LevelPage();
		Assert.Equal("LEVEL 5", Txt("LevelNum"));
		Assert.Equal("MISSION 3", Obj("Level3").transform.GetChild(0).GetComponent<Text>().text);
		Assert.Equal(0.333f, Obj("LevelScrollbar").GetComponent<Scrollbar>().value, 3);
		LevelSelectionHandler list = LevelSelectionHandler._instance;
		Assert.Equal("Unlocked", list.mlist_Lvlimg[4].sprite.name);
		Assert.Equal("Locked", list.mlist_Lvlimg[5].sprite.name);
		// NextLevel can show the locked level 6; the next test shows how LevelPlay clamps it.
		MenuClick("NextLevel");
		Assert.Equal("LEVEL 6", Txt("LevelNum"));
		MenuClick("prevLevel");
		MenuClick("prevLevel");
		MenuClick("prevLevel");
		Assert.Equal("LEVEL 3", Txt("LevelNum"));
		Assert.Equal("Level3", Ms.Level_imge.sprite.name);
		// LevelPlay on level 3 writes the 900-coin reward and the mission texts, then goes through
		// Loading. Ingame_BK follows within 0.5 s with Current1Level saved as 3.
		Click("LevelPlay");
		Assert.Equal("Level Reward <color=#FF0000FF> 900</color> coins", Ms.Levelreward_txt.text);
		Assert.Equal(new[] { "Blast 6 Oil Tankers", "Kill 6 Animals", "", "" }, MenuScript.TaskTextt);
		Assert.Equal("Loading", Application.loadedLevelName);
		Wait(0.5f);
		Assert.Equal("Ingame_BK", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGameprefs.Current1Level));
	}

	[Fact]
	public void LevelPlayClampsToTheHighestUnlockedLevel()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 5);
		LevelPage();
		// CurrentLevel is set past the unlocked 5 directly, yet LevelPlay still saves 5.
		LevelSelectionPage.CurrentLevel = 7;
		Click("LevelPlay");
		Assert.Equal(5, PlayerPrefs.GetInt(MyGameprefs.Current1Level));
	}

	[Fact]
	public void SelectLevelPlaysAnUnlockedLevelAndOffersALockedOneUnpaid()
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 2);
		LevelPage();
		Assert.Equal(new[] { "Smash 2 Trees", "Kill 2 Animals" }, Obj("LevelDetails").GetComponent<LevelDetails>().Text_Targets.Take(2).Select(t => t.text));
		// The log reports the locked level's purchase as unpaid. Nothing unlocks, and the scene
		// stays Menu.
		string log = Log(() => Click("Level3"));
		Assert.Contains("BuyItem 2: unpaid", log);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		Assert.Equal("Menu", Application.loadedLevelName);
		// An unlocked level starts the game, and its mission texts carry through to the Mission1
		// label.
		Click("Level2");
		Assert.Equal(new[] { "Smash 5 Containers", "Kill 5 Animals", "", "" }, MenuScript.TaskTextt);
		Wait(1.5f);
		Assert.Equal("Ingame_BK", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.Current1Level));
		Assert.Equal("Smash 5 Containers", Obj("Mission1").transform.GetChild(1).GetComponent<Text>().text);
	}

	[Fact]
	public void ShieldsAreBoughtWithCoinsOrShowNoCash()
	{
		// One shield takes coins from 600 to 100, a price of 500. The second buy leaves the count
		// at 2 and pops NoCashShield to full size, which then shrinks to nothing.
		PlayerPrefs.SetInt(MyGameprefs.Coinns, 600);
		PlayerPrefs.SetInt(MyGameprefs.ShieldCount, 1);
		LevelPage();
		Assert.Equal(" 1", Txt("Shields"));
		Click("BuyShield");
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.ShieldCount));
		Assert.Equal(100, PlayerPrefs.GetInt(MyGameprefs.Coinns));
		Assert.Equal(" 2", Txt("Shields"));
		Click("BuyShield");
		Wait(0.3f);
		Assert.Equal(2, MyGameprefs._iShieldCount);
		Assert.Equal(new Vector3(1, 1, 1), Obj("NoCashShield").transform.localScale);
		Wait(1.2f);
		Assert.Equal(0, Obj("NoCashShield").transform.localScale.x, 2);
	}

	[Fact]
	public void UnlockingAllLevelsOpensEveryLevelAndHidesItsButtons()
	{
		LevelPage();
		// Unlocking all sets UnLckLevels1 to 15, marks every level image unlocked and scrolls to
		// the end. It hides the level and no-ads buttons while mg_BtnUnlockAll stays visible.
		LevelSelectionHandler._instance.UnlockAllLevels();
		Assert.Equal(15, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		Assert.All(LevelSelectionHandler._instance.mlist_Lvlimg, i => Assert.Equal("Unlocked", i.sprite.name));
		Assert.Equal(1, Obj("LevelScrollbar").GetComponent<Scrollbar>().value);
		Assert.False(Ms.mg_BtnUnlockAllLevels[0].activeSelf);
		Assert.False(Ms.mg_BtnNoAds.activeSelf);
		Assert.True(Ms.mg_BtnUnlockAll.activeSelf);
	}

	[Fact]
	public void StoreButtonsHideOnlyWhatIsOwned()
	{
		// Owning dinos 0 to 13 hides only the upgrades button. Raising the level pref afterwards
		// takes effect only after Check_BtnVis is called.
		for (int i = 0; i < 14; i++)
			PlayerPrefs.SetString("dino" + i, "true");
		StartMenu();
		Assert.False(Ms.mg_BtnUnlockAllUpgrades[0].activeSelf);
		Assert.True(Ms.mg_BtnUnlockAllLevels[0].activeSelf);
		Assert.True(Ms.mg_BtnUnlockAll.activeSelf);
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 15);
		Ms.Check_BtnVis();
		Assert.False(Ms.mg_BtnUnlockAllLevels[0].activeSelf);
		Assert.False(Ms.mg_BtnUnlockAll.activeSelf);
	}

	[Fact]
	public void SoundButtonTogglesTextAndVolume()
	{
		StartMenu();
		MenuClick("set_btn");
		Assert.Equal("Sound on", Txt("SoundText"));
		// Each click flips both the label and AudioListener.volume, between 1 and 0.
		Click("Sound");
		Assert.Equal("Sound off", Txt("SoundText"));
		Assert.Equal(0, AudioListener.volume);
		Click("Sound");
		Assert.Equal("Sound on", Txt("SoundText"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void TheStoreHighlightsOneActiveButtonUntilClosed()
	{
		StartMenu();
		MenuClick("Store_btn");
		StoreBtnHighlight hl = Ms.Store_Ui.GetComponent<StoreBtnHighlight>();
		// Opening the store scales at least one button above 1. Back returns every button to 1,
		// and they are still at 1 half a second later.
		Assert.Contains(hl.mlist_Btns, b => b.transform.localScale.x > 1.01f);
		Assert.Contains("BuyItem 2: unpaid", Log(() => Click("UnlockAllLevels")));
		MenuClick("Back_btn");
		Assert.All(hl.mlist_Btns, b => Assert.Equal(1, b.transform.localScale.x));
		Wait(0.5f);
		Assert.All(hl.mlist_Btns, b => Assert.Equal(1, b.transform.localScale.x));
	}

	/// <summary>
	/// Presses at (x, y), moves five steps of (dx, dy) one frame apart, then releases. With dx at
	/// -20 the pointer travels 100 px left.
	/// </summary>
	static void Drag(float x, float y, float dx, float dy)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Wait(Host.Frame);
		Input.SetMouseButton(0, true);
		for (int i = 1; i <= 5; i++)
		{
			Wait(Host.Frame);
			Input.mousePosition = new Vector3(x + dx * i, y + dy * i, 0);
		}
		Wait(Host.Frame);
		Input.SetMouseButton(0, false);
		Wait(Host.Frame);
	}

	[Fact]
	public void DragsScrollTheLevelAndStoreStrips()
	{
		LevelPage();
		// The same leftward drag scrolls the level strip when it starts at y 300 but not at y 50,
		// so the start point decides whether it scrolls.
		Drag(600, 300, -20, 0);
		Wait(1);
		Assert.InRange(Obj("Levels").transform.position.x, -30, -3);
		float before = Obj("Levels").transform.position.x;
		Drag(600, 50, -20, 0);
		Assert.Equal(before, Obj("Levels").transform.position.x, 1);
		MenuClick("Back_btn");
		MenuClick("Store_btn");
		// In the store, a horizontal drag at y 50 moves the strip, and a vertical drag at y 400
		// moves the items.
		Drag(500, 50, -20, 0);
		Assert.True(Obj("StoreStrip").transform.position.x < -3);
		Drag(500, 400, 0, 20);
		Assert.True(Obj("StoreItems").transform.position.y > 3);
	}

	[Fact]
	public void AdsAndSocialReachTheAdManager()
	{
		// All the actions run inside one Log call, so every AdManager line lands in one string.
		// Each menu page reports its own RunActions name.
		string log = Log(() =>
		{
			StartMenu();
			Click("MoreGames");
			Click("Leaderboard");
			Click("Achievements");
			MenuClick("MenuPlay");
			MenuClick("DinoPlay");
		});
		Assert.Contains("AdManager: RunActions Menu", log);
		Assert.Contains("AdManager: ShowMoreGames", log);
		Assert.Contains("AdManager: ShowLeaderBoards", log);
		Assert.Contains("AdManager: ShowAchievements", log);
		Assert.Contains("AdManager: RunActions LvlSelection", log);
		Assert.Contains("AdManager: FacebookShare", Log(() => { StartGame(1); PlayArea.mYScript.Call_FBShare(); }));
	}
}
