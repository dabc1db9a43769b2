/*
 * Sets up the in-level HUD and game mode at scene start and routes UI button presses to game
 * actions. When the Current1Level pref is 1, Start shows help. Otherwise it shows a connecting
 * page for four seconds. Arcade mode sets a 600-second timer and sets Is_GameStarted at once.
 * Mission mode fills the mission slots after a second and leaves Is_GameStarted to StartGamePlay.
 * The mini-map and pause-close buttons switch one camera between a paused full-map view and a
 * follow view.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {

	public static GamePlayScript mee = null;
	public GameObject TaskObj;
	public GameObject NewPrelevelTask;
	bool MissionsOped;
	public Image[] MissionsObj_ui;
	public CamScript CamScriptObj;
	public GameObject LegendMapObj;
	public GameObject MinmapCam;
	public GameObject RefMiniMap1;
	public GameObject RefMiniMap2;
	public GameObject DinoArrow;
	public Camera pointerCam;
	/// <summary>
	/// Static so other scripts can read the zoom state without a reference. It is reset in Start
	/// because static fields outlive scene reloads.
	/// </summary>
	public static bool IsZoomed;

	public static bool dragBegin;
	void Start () {
		mee = this;
		IsZoomed = false;
		if (PlayerPrefs.GetInt (MyGameprefs.Current1Level) == 1) {
			Debug.Log ("---- Show Help");
			PlayArea.mYScript.mg_HelpObj.SetActive (true);
		}
		else{
			PlayArea.mYScript.Check_ConnectingPage(true);
			Invoke("Disable_ConnectingPage",4f);
		}
		if (PlayerPrefs.GetInt (MyGameprefs.GameMode) == 1)
			ArcadeMode ();
		else
			MissonMode ();
	}

	void Disable_ConnectingPage(){
		PlayArea.mYScript.Check_ConnectingPage(false);
	}
	void ArcadeMode(){
		print ("Game In Arcade Mode");

		GameTimerHandler.myScript.mf_LevelCompleteTimer = 600;
		PlayArea.mYScript.Is_GameStarted = true;
	}
	void MissonMode(){
		print ("Game In Misson Mode");
		Invoke("SetMissionData",1);
		if(Application.loadedLevelName == MenuScript.MainGameScene)
		{
		
			NewPrelevelTask.SetActive(true);
			TaskObj.GetComponent<CityTaskScript>().TaskIn();
		}
	}

	/// <summary>
	/// Toggles the panel between local y 150 (open) and 18 (closed) over half a second, and
	/// MissionsOped records which of the two comes next.
	/// </summary>
	public  void Mission_btn(GameObject _refObj){
		if(!MissionsOped)
		{
			MissionsOped=true;
			iTween.MoveTo(_refObj,iTween.Hash("y",150,"time",0.5f,"islocal",true));
		}
		else if(MissionsOped)
		{
			MissionsOped=false;
			iTween.MoveTo(_refObj,iTween.Hash("y",18,"time",0.5f,"islocal",true));
		}
	}
	public void SetMissionData(){
		// Assumes MissionsObj_ui, MenuScript.TaskTextt and MyLevelMissionSprite each hold at least
		// four entries. An empty task text removes its slot instead of showing a blank one.
		for(int i = 0; i < 4; i++){
			print (MissionsObj_ui[i].gameObject.transform.GetChild(1).name + "   -- Textt  " + MenuScript.TaskTextt[i]); 
			MissionsObj_ui[i].gameObject.transform.GetChild(1).GetComponent<Text>().text =  MenuScript.TaskTextt[i];
			
			if(MenuScript.TaskTextt[i] == string.Empty)
			    Destroy(MissionsObj_ui[i].gameObject);
			
			else
				MissionsObj_ui[i].GetComponent<Image>().sprite = LevelMissionpage.mee.MyLevelMissionSprite[i];
		}
	}
	/// <summary>
	/// Keeps the pointer camera's field of view equal to this camera's so both zoom together: 40
	/// when zoomed, 60 otherwise.
	/// </summary>
	public void ZoomInOut(){
		IsZoomed = !IsZoomed;
		if (IsZoomed) {
			GetComponent<Camera>().fieldOfView = 40f;
			pointerCam.fieldOfView = 40f;
		}
		else {
			GetComponent<Camera>().fieldOfView = 60f;
			pointerCam.fieldOfView = 60f;
		}

	}
	public void ButtonClicks (GameObject _obj) {
		if (_obj.name == "closeBtn") {
			_obj.transform.parent.gameObject.SetActive(false);
		}
		if (_obj.name == "HelpcloseBtn") {
			_obj.transform.parent.gameObject.SetActive(false);
			PlayArea.mYScript.Check_ConnectingPage(true);
			Invoke("Disable_ConnectingPage",4f);
		}
		if (_obj.name == "PauseBtn") {
			PlayArea.mYScript.PauseClick();
		}
		// Undoes the miniMap_btn view: it restores time, the size of 80, RefMiniMap2's mask and
		// the arrow scale, then reparents the camera under the follow target's parent.
		if (_obj.name == "closeBtnPause") {
			Time.timeScale = 1.0f;
			_obj.transform.parent.gameObject.SetActive(false);
			MinmapCam.GetComponent<Camera>().orthographicSize = 80;
			MinmapCam.transform.GetChild(0).GetComponent<Camera>().orthographicSize = 80;
			MinmapCam.GetComponent<Camera>().cullingMask = RefMiniMap2.GetComponent<Camera>().cullingMask;
			DinoArrow.transform.localScale = Vector3.one;
			MinmapCam.transform.localPosition = new Vector3(0,800,0);
			MinmapCam.transform.parent = MinmapCam.GetComponent<FollowDinoCam>().Target.transform.parent;
			// Set again after reparenting because localPosition is relative to the new parent.
			MinmapCam.transform.localPosition = new Vector3(0,800,0);
			MinmapCam.transform.localEulerAngles = new Vector3(90,0,0);

		}
		if (_obj.name == "retryLevel") {
			Time.timeScale = 1.0f;
			// Marks the level failed first, so GameTimerHandler stops counting and skips its own
			// time-up failure.
			GameTimerHandler.myScript.Is_LevelFail = true;
			_obj.transform.parent.gameObject.SetActive(false);
			PlayArea.mYScript.LevelFailPopUp();
		}
		if (_obj.name == "Home_btn") {
			_obj.transform.parent.gameObject.SetActive(false);
			PlayArea.mYScript.HomePage();
		}
		if (_obj.name == "cameraBtn") {
			CamScriptObj.BtnClick();
		}
		if (_obj.name == "miniMap_btn") {
			// Freezes gameplay time while the enlarged map is shown, and closeBtnPause sets it
			// back to 1.
			Time.timeScale = 0f;
			LegendMapObj.SetActive(true);
			MinmapCam.GetComponent<Camera>().orthographicSize = 300;
			MinmapCam.transform.GetChild(0).GetComponent<Camera>().orthographicSize = 300;
			MinmapCam.GetComponent<Camera>().cullingMask = RefMiniMap1.GetComponent<Camera>().cullingMask;
			DinoArrow.transform.localScale = Vector3.one*3;
			MinmapCam.transform.parent = null;
			MinmapCam.transform.localEulerAngles = new Vector3(90,0,0);
		}
		if (_obj.name == "legendMap_btn") {
			dragBegin = true;
		}
	}

	public void Btn_Attack () {
		DinoController.myScript.Attack ();
	}
	
	public void StopDrag() {
		dragBegin = false;
	}

	public void StartGamePlay () {
		Debug.Log ("---- Start GamePlay");
		PlayArea.mYScript.Is_GameStarted = true;
	}
}
