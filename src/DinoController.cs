/*
 * Drives the player dino. Awake picks the environment from the current level, turns on the
 * selected dino model, spawns the level prefab and moves the dino to that level's spawn point.
 * Start hands the level's LevelInfo to GameManager and places the camera. Each frame, Update turns
 * joystick and keyboard input into translation, yaw and animation cross-fades, and stores the
 * movement vector in DinoMovement, which DinoCollider uses to push struck objects. Damage, the
 * heal after a rewarded video and the fail transition all work on MainDino_player's health and the
 * HealthObj_ui fill.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public class DinoController : MonoBehaviour
{
	public static DinoController myScript;

	Vector3 MoveDir;
	float MoveSpeed = 0;
	float RotateSpeed = 0;
	public Animator TempDino;
	public GameObject[] MyDino;
	public Vector3 DinoMovement;
	bool Is_Jump;
	public int DinoCount;

	public GameObject Sound_FootStep;

	 public Text MyHelpText;
	public float AnimSpeed = 1f;	// a public setting for overall animation speed

	public GameObject MyCameraa;

	public Dino_Obj MainDino_player;

	public GameObject levelObj;

	public float Dinohealthpercnet;

	public Image HealthObj_ui;

	public LineRenderer LineObjM;

	public GameObject MyDinoPlaces;
	public GameObject[] LevelsObj;
	public Transform[] mt_DinoPos;

	public GameObject _gEnvironment, _gForest, _gSnow, _gDesert;
	public GameObject[] mg_AllAnimals;

	[Header("========== Testing Purpose ==========")]
	public bool Is_Test;
	public int LevelNum;

	GameObject _lvl;

	bool IsForward;
	public Animation m_ANim;
	bool Is_Attack;

	void Awake()
	{
		myScript = this;
		// With Is_Test set, LevelNum replaces the saved level, so that level loads whatever
		// progress is stored.
		if (Is_Test) {
			PlayerPrefs.SetInt (MyGameprefs.Current1Level, LevelNum);
		}

		// Environment
		_gEnvironment.SetActive (true);
		_gForest.SetActive (false);
		_gSnow.SetActive (false);
		_gDesert.SetActive (false);
		// The forest list is checked before the snow list, so a level in both gets forest, and any
		// level in neither gets desert.
		if (MyGameprefs._iForestLevels.Contains (PlayerPrefs.GetInt (MyGameprefs.Current1Level))) {
			_gForest.SetActive (true);
		} else if (MyGameprefs._iSnowLevels.Contains (PlayerPrefs.GetInt (MyGameprefs.Current1Level))) {
			_gSnow.SetActive (true);
		} else {
			_gDesert.SetActive (true);
		}
		Forward_speed = CnControls.CnInputManager.GetAxis ("Vertical");

		// SelectedDino indexes MyDino directly; the matching Dino_Obj supplies health, speeds and
		// camera points.
		DinoCount = PlayerPrefs.GetInt (MyGameprefs.SelectedDino);
		MainDino_player = MyDino [DinoCount].GetComponent<Dino_Obj> ();
		// Holds the starting health; nothing in this class updates it afterwards.
		Dinohealthpercnet = MainDino_player.DinoHealth;

		MyDino [DinoCount].gameObject.SetActive (true);
		// Saved levels count from 1, so level 1 uses element 0 of LevelsObj and mt_DinoPos.
		_lvl = Instantiate (LevelsObj [PlayerPrefs.GetInt (MyGameprefs.Current1Level) - 1]);
		_lvl.transform.parent = MyDinoPlaces.transform;

		Debug.Log ("---- Lvl ::::" + _lvl.transform.name);

		levelObj = _lvl;
		levelObj.SetActive (true);

		// The spawn point moves the model's parent, so the model keeps its local offset inside it.
		MyDino [DinoCount].transform.parent.transform.position = mt_DinoPos [PlayerPrefs.GetInt (MyGameprefs.Current1Level) - 1].transform.position;
		MyDino [DinoCount].transform.parent.transform.rotation = mt_DinoPos [PlayerPrefs.GetInt (MyGameprefs.Current1Level) - 1].transform.rotation;
	}
	void Start()
	{
		MoveSpeed = MainDino_player.mf_WalkSpeed;
		Is_Jump = false;
		// Start runs after every Awake, so _lvl already exists here; DinoCollider.TargetCheck
		// calls through this reference.
		GameManager._instance.scr_LevelInfo = _lvl.GetComponent<LevelInfo> ();

		PlayArea.mYScript.UpdateTargetStatus ();
	
		Input.multiTouchEnabled = true;

		GameManager._instance.ObjCam.transform.position = MyDino [DinoCount].GetComponent<Dino_Obj> ().CamPos [0].transform.position;
		GameManager._instance.ObjCam.transform.rotation = MyDino [DinoCount].GetComponent<Dino_Obj> ().CamPos [0].transform.rotation;
		m_ANim = MyDino [DinoCount].gameObject.GetComponent<Animation> ();
	}
	void FootStep()
	{
		Sound_FootStep.GetComponent<AudioSource> ().Play ();
	}
	void Update()
	{
		// After a level fail, no input is read and DinoMovement keeps its last value.
		if (GameTimerHandler.myScript.Is_LevelFail) {
			return;
		}
		// Movement runs along this object's local X axis at walk speed.
		MoveDir = transform.TransformDirection (Vector3.right) * MoveSpeed;
		VerticalForce = CnControls.CnInputManager.GetAxis ("Vertical");
		HorizontalForce = CnControls.CnInputManager.GetAxis ("Horizontal");
		// && binds tighter than ||, so UpArrow alone also walks. A stick value between 0.1 and 0.7
		// walks and one above 0.7 runs. Example: 0.8 moves 0.8*1.5 = 1.2 times MoveDir per second.
		// With UpArrow held, walk and run both run in the same frame.
		if (Input.GetKey (KeyCode.UpArrow) || CnControls.CnInputManager.GetAxis("Vertical")>0.1f&& CnControls.CnInputManager.GetAxis("Vertical") < 0.7f) {
			Forward_speed = CnControls.CnInputManager.GetAxis ("Vertical");
			WalkForward ();
			IsForward = true;
			// The IsInvoking check keeps at most one footstep pending while the stick is held.
			if (!Sound_FootStep.GetComponent<AudioSource> ().isPlaying && !IsInvoking ("FootStep")) {
				Invoke ("FootStep", 0.1f);
			}
		}
		if (Input.GetKey (KeyCode.UpArrow) || CnControls.CnInputManager.GetAxis ("Vertical") > 0.7f) {
			Forward_speed = CnControls.CnInputManager.GetAxis ("Vertical");
			RunForward ();
		}
		if (Input.GetKey (KeyCode.DownArrow) || CnControls.CnInputManager.GetAxis("Vertical")<-0.1f){
			IsForward = false;
			WalkBackward ();
		}

		// IsForward changes only in the forward and backward branches, so it holds while the stick
		// is idle. All three turn methods end up at Horizontal*60 degrees per second; for example
		// -0.5 turns -30 degrees per second. Past 0.35 the dino also runs while turning forward.
		if (IsForward) {
			if (Input.GetKey (KeyCode.LeftArrow) || CnControls.CnInputManager.GetAxis("Horizontal")<-0.3f){
				if (CnControls.CnInputManager.GetAxis ("Horizontal") < -0.35f ) {
					RunForward ();
				}
				MoveLeft (70);
			}
		}
		if (IsForward) {
			if (Input.GetKey (KeyCode.RightArrow) || CnControls.CnInputManager.GetAxis("Horizontal")>0.3f){
				if (CnControls.CnInputManager.GetAxis ("Horizontal") > 0.35f) {
					RunForward ();
				}
				MoveRight (70);
			}
		}
		if (!IsForward) {
			if (Input.GetKey (KeyCode.LeftArrow) || CnControls.CnInputManager.GetAxis ("Horizontal") < -0.1f) {
				MoveRightN (70);
			}
		}
		if (!IsForward) {
			if (Input.GetKey (KeyCode.RightArrow) || CnControls.CnInputManager.GetAxis("Horizontal")>.1f) {
				MoveRightN (70);
			}
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			JumpUp ();
			Is_Jump = true;

		}
		// With no key held and no attack playing, idle fades in over 0.5 seconds.
		if (!Input.anyKey) {
			if (!Is_Attack) {
				m_ANim.CrossFade ("IdleNew", 0.5f);
			}
		}
		if (CrossPlatformInput.GetButtonDown ("Jump")) {
			JumpUp ();
			Is_Jump = true;
		}

		// The fast run moves at Forward_speed*3.5 on top of any walk or run in the same frame.
		// Forward_speed keeps its last stick reading, so the boost uses that value. Dino 3 never
		// cross-fades to the run clip here.
		if (_canRunFast || Input.GetKey(KeyCode.M)) {
			m_ANim ["RunNew"].speed = 1f;
			transform.Translate ((Forward_speed*3.5f )* MoveDir * Time.deltaTime, Space.World);
			if(!Is_Jump && DinoCount!=3)
			{
				m_ANim.CrossFade ("RunNew");
			}else{
			}
		}
		// Stored every frame for DinoCollider's knock-back force.
		DinoMovement = MoveDir;
	}
	public void MakeIdle()
	{
		m_ANim ["IdleNew"].speed = AnimSpeed;
		m_ANim.CrossFade ("IdleNew", 0.5f);
	}

	public void JumpFromButton(){
		JumpUp ();
		Is_Jump = true;
	}
	public bool _canRunFast=false;
	void WalkForward()
	{
		// Walking moves 0.9 times MoveDir per second whatever the stick value; the walk clip is
		// not started mid-jump.
		transform.Translate (0.9f* MoveDir * Time.deltaTime, Space.World);
		if (!Is_Jump) {
			m_ANim.CrossFade ("WalkNew");
		}
	}
	void RunForward()
	{
		// The run clip's speed comes from the selected dino's data.
		m_ANim ["RunNew"].speed = MainDino_player.mf_RunAnimSpeed;
		transform.Translate ((Forward_speed*1.5f )* MoveDir * Time.deltaTime, Space.World);
		if(!Is_Jump)
		{
			
			m_ANim.CrossFade ("RunNew");
		}else{
		}
	}
	public void RunForwardFast(bool Is_Fast)
	{
		_canRunFast = Is_Fast;
	}
	void WalkBackward()
	{
		// Backing up moves at half walk speed and plays the walk clip even mid-jump.
		transform.Translate (-0.5f * MoveDir * Time.deltaTime, Space.World);
		m_ANim.CrossFade ("WalkNew");
	}
	float Forward_speed;
	float VerticalForce, HorizontalForce;
	public void MoveLeft(int _rot=70)
	{
		RotateSpeed = HorizontalForce * 60;

		if (!IsForward) {
			transform.Rotate (new Vector3 (0, -RotateSpeed * Time.deltaTime, 0));
		} else {
			transform.Rotate (new Vector3 (0, RotateSpeed* Time.deltaTime, 0));
		}
		// Writes the live axis values and turn rate to the help text.
		MyHelpText.text = CnControls.CnInputManager.GetAxis ("Vertical")+"  :: "+CnControls.CnInputManager.GetAxis ("Horizontal")+" ::: "+RotateSpeed; 
	}
	void MoveRight(int _rot=70)
	{
		RotateSpeed = HorizontalForce * 60;
		if (!IsForward) {
			transform.Rotate (new Vector3 (0, -RotateSpeed * Time.deltaTime, 0));
		} else {
			transform.Rotate (new Vector3 (0, RotateSpeed* Time.deltaTime, 0));
		}
		MyHelpText.text =  CnControls.CnInputManager.GetAxis ("Vertical")+"  :: "+CnControls.CnInputManager.GetAxis ("Horizontal")+" ::: "+RotateSpeed; 
	}
	public void MoveRightN(int _rot=70)
	{
		RotateSpeed = HorizontalForce * 60;

		if (!IsForward) {
			transform.Rotate (new Vector3 (0, RotateSpeed* Time.deltaTime, 0));
		} else {
			transform.Rotate (new Vector3 (0, -RotateSpeed* Time.deltaTime, 0));
		}
		MyHelpText.text = CnControls.CnInputManager.GetAxis ("Vertical")+"  :: "+CnControls.CnInputManager.GetAxis ("Horizontal")+" ::: "+RotateSpeed; 
	}
	/// <summary>
	/// Adds an upward impulse of 3000. Callers set Is_Jump only after the call, so the first press
	/// jumps and later presses are ignored until JumpFalse runs one second later. While Is_Jump is
	/// set, walk and run don't cross-fade.
	/// </summary>
	void JumpUp()
	{if (Is_Jump) {
		} else {
			gameObject.GetComponent<Rigidbody> ().AddForce (Vector3.up*3000, ForceMode.Impulse);
			Invoke ("JumpFalse", 1f);
		}
	}
	void JumpFalse()
	{
		Is_Jump = false;
	}
	public void Attack()
	{
		Debug.Log ("---- Attack");
		// While Is_Attack is set, Update does not fade back to idle; MakeAttackFalse clears it
		// after 1.4 seconds.
		Is_Attack = true;
		m_ANim.CrossFade ("Attack", 0.1f);

		Invoke ("MakeAttackFalse", 1.4f);
	}
	void MakeAttackFalse()
	{
		Is_Attack = false;
	}
	void OnCollisionEnter( Collision obj)
	{
		// A wall that touches the dino gets a Rigidbody, so physics moves it from then on.
		if (obj.gameObject.tag == "Wall" && !obj.gameObject.GetComponent<Rigidbody>()) {
			obj.gameObject.AddComponent<Rigidbody>();
		}
	}
	public void DieAnimation()
	{
		m_ANim.CrossFade ("RunNew");
	}

	public void ApplyDamagetoDino(float _val)
	{
		// Damage is ignored while the shield is on.
		if (Is_InShieldPower) {
			return;	
		}
		// Health drops only while the bar is above zero. Example: max 1000, health 900, damage 100
		// gives 800 and a fill of 0.8.
		if (HealthObj_ui.fillAmount > 0) {
			MainDino_player.DinoHealth -= _val;
			PlayArea.mYScript.Call_BloodEffect();
		}
		HealthObj_ui.fillAmount = MainDino_player.DinoHealth / MainDino_player.DinoMainHealth;
		if (HealthObj_ui.fillAmount <= 0) {
			Debug.Log ("---- Level Fail");
			PlayArea.mYScript._isHeathEffected = true;
			// The state check makes the fail popup open only once, moving from GamePlay to LF.
			if (GameManager._instance.m_GameState == GameManager.e_GameState.GamePlay) {
				Debug.Log ("---- LF");
				GameManager._instance.m_GameState = GameManager.e_GameState.LF;
				PlayArea.mYScript.LevelFailPopUp();
			}
		}
	}
	/// <summary>
	/// After a rewarded video this clears the fail flag and heals 50, clamped to max health; a game
	/// state set to LF goes back to GamePlay, so a later fail opens the pop-up again.
	/// </summary>
	public void Call_VideoSuccessEvent(){
		GameTimerHandler.myScript.Is_LevelFail = false;
		if (GameManager._instance.m_GameState == GameManager.e_GameState.LF) {
			GameManager._instance.m_GameState = GameManager.e_GameState.GamePlay;
		}
		myScript.MainDino_player.DinoHealth += 50;
		if (myScript.MainDino_player.DinoMainHealth <= myScript.MainDino_player.DinoHealth) {
			myScript.MainDino_player.DinoHealth = myScript.MainDino_player.DinoMainHealth;
		}
		myScript.HealthObj_ui.fillAmount = myScript.MainDino_player.DinoHealth / myScript.MainDino_player.DinoMainHealth;
		// Closes the fail pop-up by hiding its parent object.
		PlayArea.mYScript.PopUpLevelFail.transform.parent.gameObject.SetActive (false);
	}

	[Header("================ Battle Area Info =================")]
	public Transform mt_BattlePos;
	public GameObject mg_TakeGunObj;
	public bool Is_InShieldPower=false;
	/// <summary>
	/// Shows the gun pickup, whose trigger DinoCollider handles, and moves the dino rig to the
	/// battle start point.
	/// </summary>
	public void EnterintoBattleArea()
	{
		mg_TakeGunObj.SetActive (true);
		MainDino_player.transform.parent.transform.position = mt_BattlePos.position; 
		MainDino_player.transform.parent.transform.rotation = mt_BattlePos.rotation; 
	}
}
