/*
 * Drives the main menu scene. A single handler, BUttonClick, routes each click by the clicked
 * object's name. For a page switch it hides the current page, pushes it onto lastPage_opened so
 * Back can return to it, and opens the next page through MenuIn, DinoSelIn, StoreIn or
 * SelectLevelCIn. An image's fill amount is tweened from 0 to 1 to cover a switch, and from 1 to 0
 * after a 0.7 second delay to uncover the new page. Coins, unlocked levels and dino flags live in
 * PlayerPrefs, and Awake and Start seed any missing keys. Starting a level clamps it to the
 * unlocked count, fills the mission texts and loads the game scene through the loading scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour
{

/// <summary>
/// Set in Awake to the live instance; TasksinLevel reads the mission data through it.
/// </summary>
public static MenuScript myScript;
public GameObject MyGameCam;
public GameObject MyGameCamPivot;
bool Is_Btn_Home_Store;
bool Is_Btn_City_ST;
bool Is_Btn_Forest_ST;
bool Is_Btn_Home_ST;
bool Is_Btn_MG_ST;
bool Is_Btn_Arrow1_ST;
bool Is_Btn_Arrow2_ST;

public GameObject[] Btn_Levels;
bool Is_Btn_Home_SL;

public GameObject[] Btn_LevelsC;
bool Is_Btn_Home_SLC;

public bool Is_Btn_Home_DS;

public GameObject Pos_AtDS;
public GameObject Pos_AtMenu;
bool Is_MoveToDs = false;
bool Is_MoveToMenu = false;
public GameObject[] Dinosaurs;


public GameObject Sound_Button;
public AudioSource Sound_Menu;
public AudioSource Sound_Upgrade;
public GUITexture _lockSymbol;
public Image Shuuter;
public GameObject Menu_Ui;
public GameObject LevelSelection_Ui;
public GameObject Upgrade_Ui;
public GameObject Store_Ui;
public GameObject Nocash_Ui;
public GameObject Settings_Ui;
/// <summary>
/// Used as a stack of hidden pages: each forward move pushes the page it leaves and Back pops the
/// newest one. Starting a level clears it.
/// </summary>
public List<GameObject> lastPage_opened;
public AudioSource MbtnSound;
public Text[] Text_TotalCoins;

/// <summary>
/// Static, so it keeps its value across scene loads. Start reads it once to choose the dino page
/// over the menu, then resets it.
/// </summary>
public static bool ComingForLevels = false;
public static string MainGameScene="Ingame_BK";
/// <summary>
/// Filled by TasksinLevel, which counts only non-empty mission texts here and stores them in
/// TaskTextt.
/// </summary>
public static int TotalTasksInlevels = 0;
public static string[] TaskTextt = new string[4];
int UnLckLevelCount2;
int UnLckLevelCount;
public Texture LockedTexture;
public Texture[] UnLockedTexture;
public Texture LockedTexture_F;
public Texture[] UnLockedTexture_F;
int DinoCount;
public Camera Cam_Upgrade;
public GameObject DinoCam;
public GameObject mg_DinoObj;
public Text[] Missions_level;
[System.Serializable]
public class Leveldata
{
	public Sprite lvlimage;
	public string[] MissionData;
}
/// <summary>
/// Indexed by level minus one; each entry needs at least four MissionData strings for TasksinLevel.
/// </summary>
public Leveldata[] MissionsInLevel;
public Text Levelreward_txt;
public Image Level_imge;

public GameObject[] mg_BtnUnlockAllLevels;
public GameObject[] mg_BtnUnlockAllUpgrades;
public GameObject mg_BtnNoAds;
public GameObject mg_BtnUnlockAll;

RaycastHit hit;
Ray ray;

public void ButtonSound()
{
MbtnSound.Play ();
}
/// <summary>
/// Refreshes the coin labels as soon as the object is enabled, before the first Update runs.
/// </summary>
void OnEnable()
{
UpdateCoins ();
}
void Awake(){
	myScript = this;
	// Defaults are written only when a key is missing, so stored progress is kept; level 1 starts
	// unlocked.
	if(!PlayerPrefs.HasKey(MyGameprefs.GameMode))
	{
	PlayerPrefs.SetInt(MyGameprefs.GameMode,0);
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.GameTheme))
	{
		PlayerPrefs.SetInt(MyGameprefs.GameTheme,1);
	}
	if (!PlayerPrefs.HasKey (MyGameprefs.UnLckLevels1)) {
		PlayerPrefs.SetInt (MyGameprefs.UnLckLevels1, 1);
	}
	Is_MoveToDs = false;
}
void UpdateCoins()
{
	for (int i = 0; i < Text_TotalCoins.Length; i++)
	{
		// Every label shows the same stored total; a missing key reads as 0.
		Text_TotalCoins [i].text = "" + PlayerPrefs.GetInt (MyGameprefs.Coinns);
	}
}

void Start()
{
		UpdateCoins ();
		Check_BtnVis ();
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckDino1))
	{
		PlayerPrefs.SetString(MyGameprefs.UnLckDino1,"false");
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckDino2))
	{
		PlayerPrefs.SetString(MyGameprefs.UnLckDino2,"false");
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckDino3))
	{
		PlayerPrefs.SetString(MyGameprefs.UnLckDino3,"false");
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckDino4))
	{
		PlayerPrefs.SetString(MyGameprefs.UnLckDino4,"false");
	}		
	// Only the fifth key is checked; when it is absent, keys five to fifteen are all written as
	// "false" together.
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckDino5))
	{
		PlayerPrefs.SetString(MyGameprefs.UnLckDino5,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino6,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino7,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino8,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino9,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino10,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino11,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino12,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino13,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino14,"false");
		PlayerPrefs.SetString(MyGameprefs.UnLckDino15,"false");
		
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels1))
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1,1);
	}
	if(!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels2))
	{
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2,1);
	}
 // Uncovers the screen after 0.7 seconds, revealing whichever page the branch below opens.
 iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0,"time",0.5f,"delay",0.7f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
// Syncs the level page's current level to the unlocked count before any page opens.
LevelCheck();
DinoCollider.Is_LeveComplete = false;
	if (ComingForLevels) {	
		OpenLevelSelection ();
	} else {
		MenuIn ();
	}
	ComingForLevels=false;
}

void Update()
{
	UpdateCoins ();
}

void LevelCheck()
{
	UnLckLevelCount = PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1);
	LevelSelectionPage.CurrentLevel = UnLckLevelCount;
}

public void CheckTheme()
{
	// The theme is written as 1 just before it is read, so the check passes and the loading scene
	// is loaded with MainGameScene as its target.
	PlayerPrefs.SetInt(MyGameprefs.GameTheme,1);
	
	if (PlayerPrefs.GetInt (MyGameprefs.GameTheme) == 1) {
		Loading_RS.levelName = MainGameScene;
		Application.LoadLevel("Loading");
	}
}
void MakeButtonsWork()
{
	ClickWork = true;
}
public void OpenLevelSelection()
{
	// Closes the shutter over 0.5 seconds while the menu is hidden and pushed, so Back can return
	// to it.
	iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
	Menu_Ui.gameObject.SetActive (false);
	lastPage_opened.Add (Menu_Ui);
	DinoSelIn();
}
/// <summary>
/// Click guard: a click clears it, and MakeButtonsWork sets it again 0.7 seconds later to match the
/// shutter delay. Clicks in between are ignored.
/// </summary>
bool ClickWork=true;
public void BUttonClick(GameObject _Obj)
{
	if (!ClickWork)
		return;
	ClickWork = false;
	Invoke ("MakeButtonsWork", 0.7f);
ButtonSound();

	// ls_selection takes the DinoPlay branch below, straight to the level page.
	if (_Obj.name == "MenuPlay") {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
		_Obj.transform.parent.gameObject.SetActive (false);
		Sound_Menu.Stop ();
		Sound_Upgrade.Play ();
		lastPage_opened.Add (_Obj.transform.parent.gameObject);
		DinoSelIn ();
	}
	if (_Obj.name == "set_btn") {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad));
		// Both tweens start together, but the second waits 0.7 seconds, so the shutter closes and
		// then reopens on the settings page.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0,"time",0.5f,"delay",0.7f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
		_Obj.transform.parent.gameObject.SetActive (false);
		lastPage_opened.Add (_Obj.transform.parent.gameObject);
		Settings_Ui.SetActive (true);
	}
	if(_Obj.name=="LevelPlay" || _Obj.name=="charaselect"){
	iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 

		if (_Obj.name == "charaselect") {
		_Obj.transform.parent.gameObject.SetActive (false);
		}
		lastPage_opened.Add (_Obj.transform.parent.gameObject);
			// Clamps the chosen level to the unlocked count. With CurrentLevel 7 and 5 levels
			// unlocked, Current1Level becomes 5.
			if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) >= LevelSelectionPage.CurrentLevel) {
				PlayerPrefs.SetInt (MyGameprefs.Current1Level, LevelSelectionPage.CurrentLevel);
			} else {
				PlayerPrefs.SetInt (MyGameprefs.Current1Level, PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1));
			}
		TasksinLevel (PlayerPrefs.GetInt (MyGameprefs.Current1Level));
	print(PlayerPrefs.GetInt(MyGameprefs.Current1Level)+" This is level Button Down "+LevelSelectionPage.CurrentLevel);
		// The history is emptied because the scene is about to be replaced.
		lastPage_opened.Clear ();
		CheckTheme();
	}
		if (_Obj.name == "Back_btn") {
		Debug.Log ("last page "+lastPage_opened.Count);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
			_Obj.transform.parent.gameObject.SetActive (false);
			// Only the final iteration counts, so lastPage ends as the last pushed page; an empty
			// list throws at RemoveAt.
			GameObject lastPage = null;
			for (int i = 0; i <  lastPage_opened.Count; i++) {
				lastPage = lastPage_opened [i];
			}
			lastPage_opened.RemoveAt (lastPage_opened.Count - 1);
			// Only these four pages have a path back; any other popped page opens nothing.
			if (lastPage == Menu_Ui) {
			Settings_Ui.SetActive(false);
				MenuIn ();
			}
				if (lastPage == LevelSelection_Ui) {
				SelectLevelCIn();
			}
			if (lastPage == Upgrade_Ui) {	
				DinoSelIn();
			}
			if (lastPage == Store_Ui) {	
				StoreIn ();
			}
		Debug.Log ("count " + lastPage_opened.Count + " < :: ");
		}
		if (_Obj.name == "Store_btn") {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
			_Obj.transform.parent.gameObject.SetActive (false);
			// From the no-cash popup the page under it, the dino page, is hidden and pushed instead
			// of the popup, so Back skips the popup.
			if(_Obj.transform.parent.name!="NoCashPop")
			{
		lastPage_opened.Add (_Obj.transform.parent.gameObject);
			}
			else
			{
				Debug.Log(lastPage_opened.Count+" count ");
				Upgrade_Ui.SetActive(false);
				lastPage_opened.Add(Upgrade_Ui);
			}
		StoreIn ();
	}
		if (_Obj.name == "DinoPlay" || _Obj.name == "ls_selection") {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1,"time",0.5f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
			_Obj.transform.parent.gameObject.SetActive (false);
			// The dino page's selection runs before that page is pushed and the level page opens.
			UpgardePage.mee.charSelect();
		lastPage_opened.Add (_Obj.transform.parent.gameObject);
		SelectLevelCIn ();
	}
		if (_Obj.name == "DinoBuy")
		{
				UpgardePage.mee.checkBuy();
		}
	if (_Obj.name == "CloseNoCash") {
				Nocash_Ui.SetActive(false);
	}

	if (_Obj.name == "prevLevel") {
		LevelSelectionPage.mee.PrevLevel ();
	}
	if (_Obj.name == "NextLevel") {
		LevelSelectionPage.mee.NextLevel ();
	}
	if (_Obj.name == "PrevDino") {
		UpgardePage.mee.PrevDino ();
	}
	if (_Obj.name == "NextDino") {
		UpgardePage.mee.NextDino ();
	}
}

/// <summary>
/// iTween calls this on each tween step with a value from 0 to 1. At 1 the image is fully filled
/// and covers the screen; at 0 it is empty.
/// </summary>
void tweenOnUpdateCallBack(float newValue) {
 	Shuuter.fillAmount = newValue;  
}
void MenuIn()
{
	Sound_Upgrade.Stop ();
	Sound_Menu.Play ();
	Cam_Upgrade.gameObject.SetActive (false);
	MyGameCam.gameObject.transform.position=Pos_AtMenu.transform.position;
	MyGameCam.gameObject.transform.rotation=Pos_AtMenu.transform.rotation;
	
	// MoveFrom starts the camera 10 units back along z and slides it to the menu pose over one
	// second.
	iTween.MoveFrom(MyGameCam.gameObject,iTween.Hash("z",Pos_AtMenu.transform.position.z-10f,"easetype",iTween.EaseType.linear,"time",1)); 
	
	iTween.ValueTo(gameObject, iTween.Hash("from",1 , "to", 0,"time",0.5f,"delay",0.7f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
	
	Menu_Ui.SetActive(true);
	
	// The ad call runs only when an AdManager instance exists.
	if (AdManager.instance) {
		AdManager.instance.RunActions (AdManager.PageType.Menu, 1, 0);
	}
}

void SetIn()
{
}
void StoreIn()
{
	// Button visibility is rechecked on each entry, so the store reflects the stored unlocks every
	// time it opens.
	Check_BtnVis ();
	Cam_Upgrade.gameObject.SetActive (false);
	Store_Ui.SetActive(true);	
	iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0,"time",0.5f,"delay",0.7f,"onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
}

void ActiveScroll()
{
	LevelScroll.myScript.Is_LevelSel = true;
}
void SelectLevelOut()
{
}

void DeActiveScroll()
{
	LevelScroll.myScript.Is_LevelSel = false;
}

void SelectLevelCIn()
{
		Cam_Upgrade.gameObject.SetActive (false);
	iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0,"time",0.5f,"delay",0.7f, "onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutQuad)); 
	LevelSelection_Ui.SetActive(true);
}

void DeActiveScroll2()
{
	LevelScroll2.myScript.Is_LevelSel2 = false;
}

void DinoSelIn()
{
	Sound_Menu.Stop ();
	Sound_Upgrade.Play ();
		Cam_Upgrade.gameObject.SetActive (true);
	Upgrade_Ui.SetActive(true);
	Is_MoveToDs=true;
	Is_MoveToMenu=false;
}
/// <summary>
/// For the chosen index, the model slides to x 20 in 0.35 seconds and back to 0 in 0.25 seconds.
/// DisableDino at 0.35 seconds hides every dino, then the enable calls queued for the other 13
/// indices run at 0.37 seconds and show Dinosaurs[DinoCount]. With dino 3, all hide and then dino 3
/// reappears. Dinosaurs needs at least 14 entries.
/// </summary>
public void DinoSelection(int dino)
{
	DinoCount = dino;
	for (int i = 0; i <= 13; i++) {
		if (i == DinoCount) {
			iTween.MoveTo(mg_DinoObj.gameObject,iTween.Hash("x",20,"time",0.35f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo(mg_DinoObj.gameObject,iTween.Hash("x",0f,"delay",0.35f,"time",0.25f,"easetype",iTween.EaseType.linear));
			Invoke("DisableDino",0.35f);
		} else {
			Invoke("EnableDino",0.37f);
		}
	}
}
void EnableDino()
{
	Dinosaurs [DinoCount].gameObject.SetActive (true);
}
void DisableDino()
{
	for (int i = 0; i <= 13; i++) {
		Dinosaurs[i].gameObject.SetActive(false);
	}
}
/// <summary>
/// Shows only the current dino and sets the lock symbol from its stored flag. Index 0 is never
/// locked, indices 1 to 4 are locked when their key holds "false", and higher indices leave the
/// symbol as it was.
/// </summary>
void DinoSelection1()
{
	for (int i = 0; i <= 13; i++) {
		if (i == DinoCount) {
			Dinosaurs [DinoCount].gameObject.SetActive (true);
		} else {
			Dinosaurs [i].gameObject.SetActive (false);
		}
	}
	if (DinoCount == 0) {
		_lockSymbol.enabled=false;
	}
	if (DinoCount == 1) {
		if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2)=="false")
		{
			_lockSymbol.enabled=true;
		}
		else
		{
			_lockSymbol.enabled=false;
		}
	}
	if (DinoCount == 2) {
		if(PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="false")
		{
			_lockSymbol.enabled=true;
		}
		else
		{
			_lockSymbol.enabled=false;
		}
	}
	if (DinoCount == 3) {
		if(PlayerPrefs.GetString(MyGameprefs.UnLckDino4)=="false")
		{
			_lockSymbol.enabled=true;
		}
		else
		{
			_lockSymbol.enabled=false;
		}
	}	
	if (DinoCount == 4) {
		if(PlayerPrefs.GetString(MyGameprefs.UnLckDino5)=="false")
		{
			_lockSymbol.enabled=true;
		}
		else
		{
			_lockSymbol.enabled=false;
		}
	}
}
public void TasksinLevel(int level)
{
		print ("aaa");
		// The static count is reset first so tasks from an earlier level are not added to it.
		TotalTasksInlevels = 0;
		for (int i = 0; i < 4; i++) {
			// Levels are 1-based here: level 1 reads MissionsInLevel[0]. Each level needs at least 4
			// MissionData entries; empty strings are not counted as tasks.
			Missions_level [i].text = myScript.MissionsInLevel [level - 1].MissionData [i];
			if (Missions_level [i].text == string.Empty) {
				TaskTextt [i] = string.Empty;
			} else {
				TaskTextt [i] = Missions_level [i].text;
				TotalTasksInlevels++;
			}
				
		}

// The reward is 300 coins per level; for example, level 4 shows 1200.
Levelreward_txt.text="Level Reward <color=#FF0000FF> "+level*300+"</color> coins";
}

	public void Call_MG()
	{
		if(AdManager.instance)
			AdManager.instance.ShowMoreGames ();
	}

	public void Call_LB()
	{
	if(AdManager.instance)
		AdManager.instance.ShowLeaderBoards ();
	}

	public void Call_Ach()
	{
		if(AdManager.instance)
			AdManager.instance.ShowAchievements ();
	}

	public void Check_BtnVis()
	{
		// Once 15 levels are unlocked, the unlock-levels buttons and the no-ads button are hidden.
		if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) >= 15) {
			for (int i = 0; i < mg_BtnUnlockAllLevels.Length; i++) {
				mg_BtnUnlockAllLevels [i].SetActive (false);
			}
			mg_BtnNoAds.SetActive (false);
		}

		bool AllDinos_unlocked = true;
		// All dinos count as unlocked only when keys dino0 to dino13 each hold "true"; the first
		// miss stops the scan.
		for (int i = 0; i < 14; i++) 
		{
			if (PlayerPrefs.GetString ("dino" + i) != "true") 
			{
				AllDinos_unlocked = false;
				break;
			}
		}

		if (AllDinos_unlocked) {
			for (int i = 0; i < mg_BtnUnlockAllUpgrades.Length; i++) {
				mg_BtnUnlockAllUpgrades [i].SetActive (false);
			}
			Debug.Log ("---- Disable All Upgrade Btn");
			mg_BtnNoAds.SetActive (false);
		}

		// The combined unlock button is hidden only when both conditions hold.
		if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) >= 15 && AllDinos_unlocked) {
			mg_BtnUnlockAll.SetActive (false);
		} 

	}
}
