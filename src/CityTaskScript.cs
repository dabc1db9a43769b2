/*
 * Sets up the mission for the level stored in PlayerPrefs. AssignTask picks the time limit, the
 * per-category counts and the total target, pushes the time into GameTimerHandler, writes the
 * mission text and sprite list on LevelMissionpage, and binds tick fields to rows of
 * GamePlayScript's mission UI. DinoCollider's counters are zeroed first so progress starts from
 * nothing. The static myScript is set in Awake, so other scripts reach this instance through it.
 * The instances LevelMissionpage.mee, GameTimerHandler.myScript, GamePlayScript.mee and
 * PlayArea.mYScript must already exist when TaskIn or AssignTask runs.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CityTaskScript : MonoBehaviour {

	/// <summary>
	/// Set in Awake; AssignTask reads TargetCountDone and TargetCount back through it, so a second
	/// instance would replace the first as the one others see.
	/// </summary>
	public static CityTaskScript myScript;
	public int CurrentLevel;
	/// <summary>
	/// Required counts per target category; AssignTask sets only the categories a level uses, so
	/// the others keep values from an earlier call.
	/// </summary>
	public int Count_ElectrcBox,Count_Tanker,Count_Drones,Count_AttackDinos,Count_Robots,Count_Trees,
	Count_Animals,Count_Containers,Count_WoodenBox,Count_House,Count_Vehicles,
	Count_Soldier,Count_OilTankers,Count_damage;
	/// <summary>
	/// Tick objects, each assigned one row of GamePlayScript.mee.MissionsObj_ui, linking a mission
	/// category to its row in the UI.
	/// </summary>
	public GameObject TickObj_ElectrcBox,TickObj_Tanker,TickObj_Robots,TickObj_Drone,TickObj_Animals,TickObj_Trees,
	TickObj_Vehicles,TickObj_Containers,TickObj_WoodenBox,TickObj_House,TickObj_Soldier,TickObj_OilTankers,
	TickObj_damage;
	/// <summary>
	/// LevelTime is in seconds and is split by 60 into minutes and seconds; TargetCount is the
	/// level total and TargetCountDone the progress shown against it.
	/// </summary>
	public int LevelTime,TargetCount,TargetCountDone;
	/// <summary>
	/// Radar objects switched on by the Enable*Radars helpers; every slot must be assigned, since
	/// each element is activated in turn.
	/// </summary>
	public GameObject[] GenartorRadars;
	public GameObject[] BunkRadars,FanRadars,stagRadars,SheepRadars,ZebraRadars,DinoRadars,BearRadars,CowRadars;


	/// <summary>
	/// Minutes and seconds of LevelTime for the mission text; division happens on ints before the
	/// float store, so both hold whole numbers.
	/// </summary>
	private float min;
	private float sec;
	// Use this for initialization
	void Awake () 
	{
		// Set in Awake so the static reference exists before any Start runs that might use it.
		myScript = this;
	}

	// Use this for initialization
	void Start () 
	{

		// First read of the level; AssignTask reads it again so it sees whatever was stored since.
		CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current1Level);

	}

	/// <summary>
	/// Public entry point that only runs AssignTask.
	/// </summary>
	public void TaskIn()
	{
		AssignTask ();
	}

	/// <summary>
	/// Activates every radar in GenartorRadars; the other Enable*Radars helpers do the same for
	/// their own arrays, and an empty array changes nothing.
	/// </summary>
	private void EnableGenratorRadars()
	{
		for (int i = 0; i < GenartorRadars.Length; i++) 
		{
			GenartorRadars [i].SetActive (true);
		}
	}

	private void EnableBunkRadars()
	{
		for (int i = 0; i < BunkRadars.Length; i++) 
		{
			BunkRadars [i].SetActive (true);
		}
	}

	private void EnableFanRadars()
	{
		for (int i = 0; i < FanRadars.Length; i++) 
		{
			FanRadars [i].SetActive (true);
		}

	}

	private void EnableStagRadars()
	{
		for (int i = 0; i < stagRadars.Length; i++) 
		{
			stagRadars [i].SetActive (true);
		}
	}


	private void EnableSheepRadars()
	{
		for (int i = 0; i < SheepRadars.Length; i++) 
		{
			SheepRadars [i].SetActive (true);
		}
	}

	private void EnableZebraRadars()
	{
		for (int i = 0; i < ZebraRadars.Length; i++) 
		{
			ZebraRadars [i].SetActive (true);
		}

	}

	private void EnableDinoRadars()
	{
		for (int i = 0; i < DinoRadars.Length; i++) 
		{
			DinoRadars [i].SetActive (true);
		}
	}

	private void EnableBearRadars()
	{
		for (int i = 0; i < BearRadars.Length; i++) 
		{
			BearRadars [i].SetActive (true);
		}
	}

	private void EnableCowRadars()
	{
		for (int i = 0; i < CowRadars.Length; i++) 
		{
			CowRadars [i].SetActive (true);
		}
	}


	 

	 
	/// <summary>
	/// Rebuilds the mission state for the stored level in a fixed order: clear tick links and the
	/// sprite list, reset DinoCollider counters, run the branch for the level, then refresh the
	/// target label and call LevelMissionpage.TasksinLevel once the sprite list is complete.
	/// </summary>
	public void AssignTask()
	{
		// Clears these tick links before the branch below rebinds the ones the level uses.
		TickObj_ElectrcBox = null;
		TickObj_Tanker = null;
		TickObj_Drone = null;
		TickObj_Vehicles = null;
		TickObj_Soldier = null;
		TickObj_damage = null;
		TickObj_Animals = null;
		TickObj_Robots = null;





		// Emptied first because each branch only adds; without this, sprites from an earlier call
		// would stay at the front of the list.
		LevelMissionpage.mee.MyLevelMissionSprite.Clear ();

		// Read again here so a level stored after Start is picked up.
		CurrentLevel = PlayerPrefs.GetInt (MyGameprefs.Current1Level);
		// DinoCollider's per-category counters start from zero for the new mission.
		DinoCollider.Count_Soldier = 0;
		DinoCollider.Count_Tanker = 0;
		DinoCollider.Count_Statue = 0;
		DinoCollider.Count_Drones = 0;
		DinoCollider.Count_Robots = 0;
		DinoCollider.Count_Trees = 0;
		DinoCollider.Count_Containers = 0;
		DinoCollider.Count_WoodenBox = 0;
		DinoCollider.Count_House = 0;
		DinoCollider.Count_OilTankers = 0;
		DinoCollider.Count_Animals = 0;
		Debug.Log ("--- My Level :::: "+CurrentLevel);
		// One branch for each level from 1 to 15; any other value matches none, so the timer,
		// counts, total and tick links keep their earlier values while the sprite list stays
		// empty.
		if (CurrentLevel == 1) 
		{
			LevelTime = 120;
			Count_Trees = 2;
			Count_Animals = 2;
			TargetCount = Count_Trees+Count_Animals;
			// Seeds the level timer with the full time limit in seconds.
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;

			// 120 / 60 = 2 minutes and 120 % 60 = 0 seconds.
			min = LevelTime / 60;
			sec = LevelTime % 60;
			// Each part is padded to two digits inside a red rich-text tag, so 120 seconds shows
			// as "02 : 00".
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";

			// Sprite order sets row order: the first sprite added matches MissionsObj_ui[0], the
			// second [1], and the tick fields below follow the same order.
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;

		} 
		else if (CurrentLevel == 2) 
		{
			// 130 seconds gives min = 2 and sec = 10, shown as "02 : 10".
			LevelTime = 130;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Containers = 5;
			Count_Animals = 5;
			TargetCount = Count_Containers+Count_Animals;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Container_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Containers = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;


		} 
		else if (CurrentLevel == 3) 
		{
			LevelTime = 140;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_OilTankers = 6;
			Count_Animals = 6;
			TargetCount = Count_OilTankers+Count_Animals;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";

			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.OilTanker_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_OilTankers = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;


		}
		else if (CurrentLevel == 4) 
		{
			LevelTime = 150;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Trees = 8;
			Count_Animals = 8;
			TargetCount = Count_Trees+Count_Animals;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;

		}
		else if (CurrentLevel == 5) 
		{
			LevelTime = 140;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Robots = 3;
			Count_Animals = 10;
			Count_Containers = 4;
			// Written as a literal equal to 3 + 10 + 4, so changing one count means updating this
			// total by hand.
			TargetCount = 17;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Robot_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);
			// A third sprite needs a third UI row, so MissionsObj_ui must hold at least three
			// entries for this level.
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Container_image);
			TickObj_Robots = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Containers = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
		}
		else if (CurrentLevel == 6) 
		{
			// 180 seconds splits into 3 and 0, shown as "03 : 00".
			LevelTime = 180;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_House = 5;
			Count_Trees = 5;
			Count_Animals = 10;
			TargetCount = Count_House+Count_Trees+Count_Animals;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.House_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);
			TickObj_House = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
		}

		else if (CurrentLevel == 7) 
		{
			LevelTime = 180;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_WoodenBox = 8;
			Count_Animals = 13;
			// Literal equal to 8 + 13.
			TargetCount =21;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.WoodenBox_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_WoodenBox = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;

		}

		else if (CurrentLevel == 8) 
		{
			LevelTime = 190;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Robots = 6;
			Count_Animals = 11;
			TargetCount = 17;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Robot_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Robots = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[1].gameObject;

		}

		else if (CurrentLevel == 9) 
		{
			// 220 / 60 = 3 and 220 % 60 = 40, shown as "03 : 40".
			LevelTime = 220;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_OilTankers = 6;
			Count_Containers = 4;
			Count_Animals = 10;
			TargetCount = 20;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.OilTanker_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Container_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);
			TickObj_OilTankers = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Containers = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;

		}
		else if (CurrentLevel == 10) 
		{
			LevelTime = 230;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Trees = 8;
			Count_Robots = 3;
			Count_Animals = 10;
			TargetCount = 21;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Robot_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Robots = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
		}
		else if (CurrentLevel == 11) 
		{
			// 250 seconds gives 4 and 10, shown as "04 : 10".
			LevelTime = 250;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_WoodenBox = 10;
			Count_OilTankers = 3;
			Count_Animals = 12;
			TargetCount = 25;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.WoodenBox_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.OilTanker_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);


			TickObj_WoodenBox = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_OilTankers = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
			
		}
		else if (CurrentLevel == 12) 
		{
			LevelTime = 250;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			// Four categories here, so MissionsObj_ui[0] through [3] are used and the total 30 is
			// 10 + 5 + 2 + 13.
			Count_House = 10;
			Count_Trees = 5;
			Count_Robots = 2;
			Count_Animals = 13;
			TargetCount = 30;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.House_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Robot_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);
			TickObj_House = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Robots = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[3].gameObject;

		}
		else if (CurrentLevel == 13) 
		{
			// 240 seconds is exactly four minutes, shown as "04 : 00".
			LevelTime = 240;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_Containers = 10;
			Count_Trees = 5;
			Count_Animals = 12;
			TargetCount = 27;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";

			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Container_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Containers = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;

		}
		else if (CurrentLevel == 14) 
		{
			// 300 seconds gives "05 : 00"; the total 30 below equals 10 + 8 + 12.
			LevelTime = 300;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			Count_OilTankers = 10;
			Count_WoodenBox = 8;
			Count_Animals = 12;
			TargetCount = 30;
			
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.OilTanker_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.WoodenBox_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_OilTankers = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_WoodenBox = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[2].gameObject;

		}
		else if (CurrentLevel == 15) 
		{
			LevelTime = 300;
			GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
			// The total 29 below is 6 + 6 + 5 + 12.
			Count_Robots = 6;
			Count_House = 6;
			Count_Trees = 5;
			Count_Animals = 12;
			TargetCount = 29;
			min = LevelTime / 60;
			sec = LevelTime % 60;
			LevelMissionpage.mee.MissionTime_txt.text = "Complete the Targets with in  <color=#FF0000FF> "+min
				.ToString(
					"00")+" : "+sec.ToString("00")+"</color> minutes";

			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Robot_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.House_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Tree_image);
			LevelMissionpage.mee.MyLevelMissionSprite.Add (LevelMissionpage.mee.Animal_image);

			TickObj_Robots = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
			TickObj_House = GamePlayScript.mee.MissionsObj_ui[1].gameObject;
			TickObj_Trees = GamePlayScript.mee.MissionsObj_ui[2].gameObject;
			TickObj_Animals = GamePlayScript.mee.MissionsObj_ui[3].gameObject;

		}

		// Shows done over total on two lines, for example "0 / 4" on level 1 when TargetCountDone
		// is 0; it reads both through myScript, which is this instance once Awake has run.
		PlayArea.mYScript.Text_TargetCount.text = "Target   \n"  + myScript.TargetCountDone+" / "+myScript
			.TargetCount;
		// Called last, once the sprite list and counts for the level are in place.
		LevelMissionpage.mee.TasksinLevel (CurrentLevel);
	}
}
