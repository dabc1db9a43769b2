/*
 * Turns contact with tagged scene objects into score, mission progress and a physics knock-back
 * for the dino. Collisions and bullet hits both go through CollionChecker, which branches on the
 * struck object's tag. Most branches add points, show floating score text and, for objects that
 * have no Rigidbody yet, call ForceObj. ForceObj retags the object as "SecondHit" and gives it a
 * temporary Rigidbody pushed along DinoController's last movement vector. Outside game mode 1 it
 * also runs the level-complete check, and it writes the score to the UI and PlayerPrefs. Static
 * counters are compared with CityTaskScript targets, and CheckDataObj updates the matching
 * checklist text and tick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using UnityEngine.AI;

public class DinoCollider : MonoBehaviour
{
	/// <summary>
	/// Awake stores each new instance here, so the most recently awakened component is the one
	/// reachable through it.
	/// </summary>
	static public DinoCollider myScript = null;
	/// <summary>
	/// The counters are static, so every instance shares them and they keep their values between
	/// scenes; nothing in this class resets them.
	/// </summary>
	public static int Count_Statue, Count_Robots;
	[Header("Dino collider")]
	public int Count_ElectroBox;

	public static int Count_Tanker;
	public static int Count_Boats;
	public static int Count_Drones;
	public static int Count_Trees;

	public static int Count_Animals;

	public static int Count_Vehicles;

	public static int Count_Containers;

	public static int Count_WoodenBox;
	public static int Count_House;
	public static int Count_Soldier;
	public static int Count_OilTankers;


	/// <summary>
	/// Running total for this instance; ForceObj shows it as "Damage" text and saves it under
	/// MyGameprefs.LevelScore.
	/// </summary>
	public int ScoreInGame;

	public static bool Is_LeveComplete;

	public Text Text_ScoreInGame;


	public GameObject BloodPart;
	protected GameObject BloodClone;

	/// <summary>
	/// Each label is put before the "done / target" text that CheckDataObj builds.
	/// </summary>
	public string TankersData = string.Empty;
	public string DronesData = string.Empty;
	public string TreesData = string.Empty;
	public string RobotData = string.Empty;
	public string AnimalData = string.Empty;
	public string ContainersData = string.Empty;
	public string WoodenBoxData = string.Empty;
	public string HouseData = string.Empty;
	string ElectrcBoxdata = string.Empty;
	public string VehiclesData = string.Empty;
	public string SoldierData = string.Empty;
	string StreetLightdata = string.Empty;
	string OilTankersData = string.Empty;
	string fanData = string.Empty;

	public GameObject Sound_HumanSmash;
	public GameObject Sound_Finish;
	public GameObject Sound_Hits, Sound_Human, Sound_Car;
	public GameObject[] Sound_Tree;

	public static bool mb_SimTargetsDone;
	public static int DamageScore;

	void Awake()
	{
		myScript = this;
	}
	void Start()
	{
	}
	/// <summary>
	/// Each call attaches a new AudioSource to Obj and plays clip from it at once.
	/// </summary>
	void AddSound(GameObject Obj, AudioClip clip)
	{
		AudioSource Sound;
		Sound = Obj.gameObject.AddComponent<AudioSource>();
		Sound.clip = clip;
		Sound.Play();
	}
	/// <summary>
	/// MainObj is not used, so a bullet hit on Obj scores exactly like a body collision.
	/// </summary>
	public void FromBulletHit(GameObject Obj,GameObject MainObj)
	{
		CollionChecker (Obj);
	}
	/// <summary>
	/// The tag tests are separate ifs, not else-ifs. ForceObj retags the object "SecondHit" partway
	/// through, so the same call then reaches the SecondHit branch at the end, which puts it on
	/// layer 15; it now has a Rigidbody, so it is not pushed twice.
	/// </summary>
	public void CollionChecker(GameObject Obj)
	{
		// Heals the player dino by 60, clamped to DinoMainHealth, then hides the pickup; skipped
		// when this object is on layer 15. Example: 950 of 1000 gives 1010, clamped to 1000, fill
		// 1.0.
		if (Obj.gameObject.tag == "breath"&& gameObject.layer!=15) {
			DinoController.myScript.MainDino_player.DinoHealth =DinoController.myScript.MainDino_player.DinoHealth + 60;
			if (DinoController.myScript.MainDino_player.DinoMainHealth <= DinoController.myScript.MainDino_player.DinoHealth) {
				DinoController.myScript.MainDino_player.DinoHealth =DinoController.myScript.MainDino_player.DinoMainHealth;
			}
			DinoController.myScript.HealthObj_ui.fillAmount=DinoController.myScript.MainDino_player.DinoHealth/DinoController.myScript.MainDino_player.DinoMainHealth;
			Obj.gameObject.SetActive (false);
		}
		// Unlike most branches below, this one neither retags the soldier nor adds a Rigidbody.
		if (Obj.gameObject.tag == "Soldier")
		{
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) {
				DinoCollider.Count_Soldier = DinoCollider.Count_Soldier + 1;
				ScoreInGame += 10;
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				PlayArea.mYScript.Sound_Human.Play ();
				if (gameObject.layer != 15) {
					Obj.GetComponent<SoldierController> ().RecieveDamage (100);
				}

				// Progress grows only while the count is within the target, so later kills still
				// score but stop advancing TargetCountDone. A target of 0 skips the update.
				// Example: target 3, a fourth soldier gives 4 <= 3, false.
				if (CityTaskScript.myScript.Count_Soldier > 0 && DinoCollider.Count_Soldier <= CityTaskScript.myScript.Count_Soldier) {
					CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
					CheckDataObj (CityTaskScript.myScript.TickObj_Soldier, CityTaskScript.myScript.TickObj_Soldier.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_Soldier, CityTaskScript.myScript.Count_Soldier, SoldierData);
				}
			}
		}
		// Street lights score and get pushed, but they have no counter or mission target.
		if (Obj.gameObject.tag == "StreetLight"&& Obj.gameObject.GetComponent<Rigidbody> () == null)
		{
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) {
				ScoreInGame += 10;
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				ForceObj (100, Obj.gameObject);
			}
		}
		if (Obj.gameObject.tag == "Tree_Palm"||Obj.gameObject.tag == "Tree_Big") {
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) {
				DinoCollider.Count_Trees=DinoCollider.Count_Trees+1;
				ScoreInGame += 5;
				Text_Up.myScript.TextUpClone2 (5, Obj.transform.position);
				Text_Up.myScript.TextUpClone2 (5, Obj.transform.position);
				// Same rule as for soldiers: with a target of 5, trees 1 to 5 each add one to
				// TargetCountDone and refresh the checklist row.
				if (CityTaskScript.myScript.Count_Trees > 0 && DinoCollider.Count_Trees <= CityTaskScript.myScript.Count_Trees) {
					CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
					CheckDataObj (CityTaskScript.myScript.TickObj_Trees, CityTaskScript.myScript.TickObj_Trees.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_Trees, CityTaskScript.myScript.Count_Trees, TreesData);
				}
				ForceObj (50, Obj.gameObject);
			}
		}
		if (Obj.gameObject.tag == "Home_Container")  {
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) {
				DinoCollider.Count_Containers=DinoCollider.Count_Containers+1;
				ScoreInGame += 10;
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				if (CityTaskScript.myScript.Count_Containers > 0 && DinoCollider.Count_Containers <= CityTaskScript.myScript.Count_Containers) {
					CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
					CheckDataObj (CityTaskScript.myScript.TickObj_Containers, CityTaskScript.myScript.TickObj_Containers.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_Containers, CityTaskScript.myScript.Count_Containers, ContainersData);
				}
				ForceObj (50, Obj.gameObject);
			}
		}
		if (Obj.gameObject.tag == "wood") {
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) {
				DinoCollider.Count_WoodenBox=DinoCollider.Count_WoodenBox+1;
				ScoreInGame += 10;
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
				if (CityTaskScript.myScript.Count_WoodenBox > 0 && DinoCollider.Count_WoodenBox <= CityTaskScript.myScript.Count_WoodenBox) {
					CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
					CheckDataObj (CityTaskScript.myScript.TickObj_WoodenBox, CityTaskScript.myScript.TickObj_WoodenBox.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_WoodenBox, CityTaskScript.myScript.Count_WoodenBox, WoodenBoxData);
				}
				ForceObj (50, Obj.gameObject);
			}
		}
		// This branch has no Rigidbody guard, so every hit on a robot scores 20 again and passes
		// 101 damage to Robot_AI.
		if (Obj.gameObject.tag == "Robot") {
			ScoreInGame += 20;
			Obj.GetComponent<Robot_AI>().RecieveDamage(101);
			Text_Up.myScript.TextUpClone2 (20, Obj.transform.position);
			PlayArea.mYScript.Sound_Blast1.Play ();
		}
		// Reacts only when this object is on layer 15. Child 0 is shown and child 1 hidden before
		// the push.
		if (Obj.gameObject.tag == "Electric_Boxes"&&gameObject.layer==15&&Obj.gameObject.GetComponent<Rigidbody> () == null) {
			print (Count_ElectroBox+"disable............");
			ScoreInGame += 35;
			Text_Up.myScript.TextUpClone2 (35, Obj.transform.position);
			Obj.transform.GetChild (0).gameObject.SetActive (true);
			Obj.transform.GetChild (1).gameObject.SetActive (false);
			ForceObj (145, Obj.gameObject);

		}
		// Path following, navmesh steering and the animator are stopped first so they don't move
		// the transform against the new Rigidbody.
		if (Obj.gameObject.tag == "Vehicle"&& Obj.gameObject.GetComponent<Rigidbody> () == null) {
			if (Obj.gameObject.GetComponent<hoMove> () != null)
			{
				Obj.gameObject.GetComponent<hoMove> ().Stop ();
			}
			ScoreInGame += 30;
			Text_Up.myScript.TextUpClone2 (30, Obj.transform.position);
			Obj.transform.GetChild(0).gameObject.SetActive(true);
			if (Obj.gameObject.GetComponent<NavMeshAgent>()!=null)
			{
				Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;
				Obj.gameObject.GetComponent<NaviMeshManager>().enabled = false;
			}
			if (Obj.gameObject.GetComponent<Animator> () != null) {
				Obj.gameObject.GetComponent<Animator> ().enabled = false;
			}
			ForceObj (60, Obj.gameObject);
		}
		// An oil tanker adds 10 and its counter, shows child 0 and is pushed with force 100.
		if (Obj.gameObject.tag == "OilTanker"&& Obj.gameObject.GetComponent<Rigidbody> () == null) {
			Debug.Log ("oilll ");
			ScoreInGame += 10;
			DinoCollider.Count_OilTankers=DinoCollider.Count_OilTankers+1;
			Text_Up.myScript.TextUpClone2 (10, Obj.transform.position);
			PlayArea.mYScript.Sound_Blast1.Play ();
			Obj.transform.GetChild(0).gameObject.SetActive(true);
			if (CityTaskScript.myScript.Count_OilTankers > 0 && DinoCollider.Count_OilTankers <= CityTaskScript.myScript.Count_OilTankers) {
				CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
				CheckDataObj (CityTaskScript.myScript.TickObj_OilTankers, CityTaskScript.myScript.TickObj_OilTankers.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_OilTankers, CityTaskScript.myScript.Count_OilTankers, OilTankersData);
			}
			ForceObj (100, Obj.gameObject);
		}
		if (Obj.gameObject.tag == "House" && Obj.gameObject.GetComponent<Rigidbody> () == null) {
			ScoreInGame += 20;
			DinoCollider.Count_House=DinoCollider.Count_House+1;
			Text_Up.myScript.TextUpClone2 (20, Obj.transform.position);
			PlayArea.mYScript.Sound_Blast1.Play ();
			Obj.transform.GetChild(0).gameObject.SetActive(true);
			if (CityTaskScript.myScript.Count_House > 0 && DinoCollider.Count_House <= CityTaskScript.myScript.Count_House) {
				CityTaskScript.myScript.TargetCountDone = CityTaskScript.myScript.TargetCountDone + 1;
				CheckDataObj (CityTaskScript.myScript.TickObj_House, CityTaskScript.myScript.TickObj_House.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_House, CityTaskScript.myScript.Count_House, HouseData);
			}
			ForceObj (100, Obj.gameObject);
		}
		// A fan scores 50, hides child 1 and is pushed with force 60.
		if (Obj.gameObject.tag == "Fan" && Obj.gameObject.GetComponent<Rigidbody> () == null) {
			ScoreInGame += 50;
			Text_Up.myScript.TextUpClone2 (50, Obj.transform.position);
			Obj.transform.GetChild(1).gameObject.SetActive(false);
			ForceObj (60, Obj.gameObject);
		} 
		// Death plays through the "DieAnim" trigger with root motion on. Because ForceObj gets
		// _remove set, the person is deactivated in that same call, along with the blood clone
		// parented under it.
		if (Obj.gameObject.tag == "People" && Obj.gameObject.GetComponent<Rigidbody> () == null) {
			if(Obj.gameObject.GetComponent<PeopleRunning>()!=null)
			{
				Obj.gameObject.GetComponent<PeopleRunning>().enabled=false;
			}
			Obj.gameObject.GetComponent<Animator> ().SetTrigger ("DieAnim");
			Obj.gameObject.GetComponent<Animator> ().applyRootMotion = true;
			if (Obj.gameObject.GetComponent<NavMeshAgent> ()) {
				Obj.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
			}
			ScoreInGame += 50;
			Text_Up.myScript.TextUpClone2 (50, Obj.transform.position);

			if (BloodPart != null) {
				BloodClone = Instantiate (BloodPart, Vector3.zero, Quaternion.identity);
				BloodClone.transform.parent = Obj.gameObject.transform;
				BloodClone.transform.localPosition = Vector3.zero;
				BloodClone.gameObject.SetActive (true);
			}
			ForceObj (80, Obj.gameObject,true);
		}
		// Once an object's temporary Rigidbody has been destroyed, a later hit lands here: it is
		// pushed again, the level check and score text run again, but no points are added.
		if (Obj.gameObject.tag == "SecondHit") {
			Obj.layer = 15;
			if (Obj.gameObject.GetComponent<Rigidbody> () == null) 
			{
				ForceObj (60, Obj.gameObject);
			}
		}
	}
	/// <summary>
	/// Physical collisions with this object's collider take the same path as bullet hits.
	/// </summary>
	void OnCollisionEnter(Collision Obj)
	{
		CollionChecker(Obj.gameObject);
	}
	/// <summary>
	/// Mode 1 in PlayerPrefs skips the level-complete check; any other mode runs it on every scored
	/// hit. The push is DinoMovement times speed. Example: walk speed 10 along the dino's X axis
	/// and speed 50 give a force of 500 in that direction.
	/// </summary>
	void ForceObj(float speed,GameObject obj,bool _remove=false,bool noY=false)
	{
		if (PlayerPrefs.GetInt (MyGameprefs.GameMode) == 1) {
		
		} else {
			TargetCheck ();
		}
			
		// The retag comes first so that later branches, and later hits, treat the object as
		// already struck.
		obj.tag = "SecondHit";
		if (speed > 0) {
			if (obj.gameObject.GetComponent<Rigidbody> () == null) {
				obj.AddComponent<Rigidbody> ();
			}
			if (noY) {
				obj.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY;
			}
			obj.GetComponent<Rigidbody> ().AddForce (DinoController.myScript.DinoMovement * speed);
			// Removing the Rigidbody after 6 seconds ends the physics on the object, and the
			// Rigidbody-null guards in CollionChecker then pass again.
			Destroy (obj.GetComponent<Rigidbody> (),6f);
		} else {
			// With a speed of zero or less, no Rigidbody is added and the object ends up tagged
			// "Finish".
			obj.tag = "Finish";
		}
		if (_remove) {
			obj.SetActive (false);
		}
		// The score is shown and saved only when a UI text is assigned.
		if (Text_ScoreInGame != null) {
			Text_ScoreInGame.text = "Damage   " + ScoreInGame.ToString ();
			PlayerPrefs.SetInt (MyGameprefs.LevelScore, ScoreInGame);
		}
	}
	/// <summary>
	/// Adds a Rigidbody with the given mass and removes it after 3 seconds.
	/// </summary>
	void AddWeight(float Weight,GameObject obj)
	{
		print (" Aspeed" + obj);
		obj.AddComponent<Rigidbody> ();
		obj.GetComponent<Rigidbody> ().mass = Weight;
		Destroy (obj.GetComponent<Rigidbody>(),3f);
	}
	/// <summary>
	/// Example: Mdata "Trees", done 2, target 5 gives "Trees 2 / 5". The tick, child 0 of TickObj,
	/// is shown once done reaches the target.
	/// </summary>
	public void CheckDataObj(GameObject TickObj,Text TextObj,int doneCount,int mainCount,string Mdata)
	{
		TextObj.text = Mdata + " " + doneCount + " / " + mainCount;
		if (doneCount >= mainCount) {
			TickObj.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Uses the LevelInfo that DinoController.Start stores in GameManager.
	/// </summary>
	public void TargetCheck()
	{
		GameManager._instance.scr_LevelInfo.Check_LC ();
	}
	void OnTriggerEnter(Collider _trig)
	{
		// Renaming the trigger to "Took" makes this name test fail on any later entry, so the
		// pickup runs once. Its parent and map icon are hidden, then PlayArea is told to show the
		// gun activation and Check_NormalControls(false) is called.
		if (_trig.transform.name.Contains ("TakeGuns")) {
			Debug.Log ("---- Take Guns");
			_trig.transform.name = "Took";
			_trig.transform.parent.GetComponent<CheckMapobject>().Iconobj.SetActive (false);
			_trig.transform.parent.gameObject.SetActive (false);
			PlayArea.mYScript.Show_GunActivate();
			PlayArea.mYScript.Check_NormalControls(false);
		}
	}
}
