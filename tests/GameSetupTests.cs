/*
 * Checks how a level is built and how the dino plays it. The tests cover which environment, dino
 * and level prefab are active, and the mission texts and targets each level gets. They also cover
 * how keys, on-screen buttons and collisions move the dino and feed the score and mission counts.
 * Touch makes the dino collide with a given object. Counters such as DinoCollider.ScoreInGame and
 * CityTaskScript.TargetCountDone are read straight after each action.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSetupTests : Play
{
	[Fact]
	public void ALevelSetsUpItsWorldMissionsAndStart()
	{
		// The second argument goes with MyDino[2] being the active dino.
		StartGame(1, 2);
		Assert.True(Dc._gForest.activeSelf);
		Assert.False(Dc._gDesert.activeSelf);
		Assert.True(Dc.MyDino[2].activeSelf);
		Assert.Equal(Dc.mt_DinoPos[0].position, Dc.transform.position);
		Assert.Equal("Level1(Clone)", Dc.MyDinoPlaces.transform.GetChild(0).name);
		// The Level1 prefab sits under MyDinoPlaces, and its LevelInfo is registered on the
		// GameManager.
		Assert.Same(Dc.levelObj.GetComponent<LevelInfo>(), GameManager._instance.scr_LevelInfo);
		Assert.Equal(Dc.MainDino_player.CamPos[0].transform.position, GameManager._instance.ObjCam.transform.position);
		Assert.Equal(5, GameManager._instance.scr_LevelInfo.mlist_Animals.Count);
		Assert.Equal("Alive : 5", Txt("AliveCount"));
		Assert.True(PlayArea.mYScript.mg_HelpObj.activeSelf);
		Assert.True(GamePlayScript.mee.NewPrelevelTask.activeSelf);
		Assert.Equal("Complete the Targets with in  <color=#FF0000FF> 02 : 00</color> minutes", Txt("MissionTime"));
		Assert.Equal(new[] { "Smash 2 Trees", "Kill 2 Animals" }, World.SceneObjects.Where(o => o.name == "SlotText" && o.activeInHierarchy).Select(o => o.GetComponent<Text>().text));
		// Two missions of two each, so the target text reads 0 / 4 against two minutes.
		Assert.Equal("Target   \n0 / 4", Txt("TargetCount"));
		Wait(1);
		Assert.Equal("Smash 2 Trees", Obj("Mission1").transform.GetChild(1).GetComponent<Text>().text);
		// A second in, the mission slots are filled, and a level with two missions creates no
		// Mission3.
		Assert.DoesNotContain(World.SceneObjects, o => o.name == "Mission3");
		Click("closeBtn");
		Click("HelpcloseBtn");
		Assert.True(PlayArea.mYScript.mg_ConnectingPage.activeSelf);
		Assert.False(PlayArea.mYScript.Is_GameStarted);
		// After both screens are closed, the connecting page holds the start for about four
		// seconds.
		Wait(4);
		Assert.True(PlayArea.mYScript.Is_GameStarted);
		Assert.False(PlayArea.mYScript.mg_ConnectingPage.activeSelf);
		Wait(1.5f);
		// Another 1.5 s takes the two-minute clock to 01 : 59.
		Assert.Equal("01 : 59", Txt("Timer"));
	}

	/// <summary>
	/// Each row gives a level, its time limit, its total targets and its mission sprites in slot
	/// order. For example, level 5 has 2:20 for 17 targets over Robot, Animal and Container.
	/// </summary>
	[Theory]
	[InlineData(1, "02 : 00", 4, "Tree,Animal")]
	[InlineData(3, "02 : 20", 12, "OilTanker,Animal")]
	[InlineData(5, "02 : 20", 17, "Robot,Animal,Container")]
	[InlineData(6, "03 : 00", 20, "House,Tree,Animal")]
	[InlineData(12, "04 : 10", 30, "House,Tree,Robot,Animal")]
	public void AssignTaskSetsTimeTargetsSpritesAndTickSlots(int level, string time, int targets, string sprites)
	{
		StartGame(level);
		CityTaskScript task = CityTaskScript.myScript;
		Assert.Contains("> " + time + "</color>", Txt("MissionTime"));
		Assert.Equal(targets, task.TargetCount);
		Assert.Equal(sprites, string.Join(",", LevelMissionpage.mee.MyLevelMissionSprite.Select(s => s.name)));
		Image[] slots = GamePlayScript.mee.MissionsObj_ui;
		GameObject[] ticks = { task.TickObj_Trees, task.TickObj_Animals, task.TickObj_Robots, task.TickObj_Containers, task.TickObj_House };
		string[] kinds = { "Tree", "Animal", "Robot", "Container", "House" };
		string[] order = sprites.Split(',');
		for (int k = 0; k < kinds.Length; k++)
			Assert.Equal(order.Contains(kinds[k]) ? slots[System.Array.IndexOf(order, kinds[k])].gameObject : null, ticks[k]);
	}

	[Fact]
	public void TheEnvironmentFollowsTheLevel()
	{
		StartGame(2);
		Assert.True(Dc._gSnow.activeSelf);
		Assert.False(Dc._gForest.activeSelf);
		// Starting another level also hides the previous environment: level 2 is snow, level 3
		// desert.
		StartGame(3);
		Assert.True(Dc._gDesert.activeSelf);
		Assert.False(Dc._gSnow.activeSelf);
	}

	[Fact]
	public void KeysAndStickDriveTheDino()
	{
		StartGame(2);
		Input.SetKey(KeyCode.UpArrow, true);
		Wait(1);
		Assert.InRange(Dc.transform.position.x, 23, 25);
		Assert.Equal("RunNew", Dc.m_ANim.playing);
		Assert.True(Dc.Sound_FootStep.GetComponent<AudioSource>().isPlaying);
		Input.SetKey(KeyCode.UpArrow, false);
		Wait(0.5f);
		Assert.Equal("IdleNew", Dc.m_ANim.playing);
		Hold(KeyCode.DownArrow, 1);
		// Backing up for a second takes x down from 23–25 to 18–20, about 5 units, far slower than
		// running forward.
		Assert.InRange(Dc.transform.position.x, 18, 20);
		Input.SetAxis("Vertical", 0.5f);
		Input.SetAxis("Horizontal", 0.5f);
		Wait(1);
		Assert.True(Dc.transform.position.x > 25);
		// Equal vertical and horizontal axes of 0.5 turn the heading to about 30 degrees.
		Assert.InRange(Dc.transform.eulerAngles.y, 29, 31);
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0.9f);
		float x = Dc.transform.position.x;
		Press("FastRun");
		Wait(1);
		Assert.Equal("RunNew", Dc.m_ANim.playing);
		// FastRun with vertical at 0.9 covers more than 30 units in a second.
		Assert.True(Dc.transform.position.x - x > 30);
		Release("FastRun");
		Input.SetAxis("Vertical", 0);
		Hold(KeyCode.Space, Host.Frame);
		Wait(0.2f);
		Assert.True(Dc.transform.position.y > 0.5f);
		Wait(2);
		// The dino lands back exactly on y=0 within two seconds of jumping.
		Assert.Equal(0, Dc.transform.position.y);
		Click("JumpBtn");
		Wait(0.2f);
		Assert.True(Dc.transform.position.y > 0.5f);
		Click("AttackBtn");
		Assert.Equal("Attack", Dc.m_ANim.playing);
		Wait(1);
		Assert.Equal("Attack", Dc.m_ANim.playing);
		Wait(0.5f);
		// The attack lasts more than 1 s but less than 1.5 s before the dino returns to idle.
		Assert.Equal("IdleNew", Dc.m_ANim.playing);
		Input.SetKey(KeyCode.LeftArrow, true);
		Hold(KeyCode.UpArrow, 1);
		Input.SetKey(KeyCode.LeftArrow, false);
		// A left turn lowers yaw, so it wraps below 360 to about 328.
		Assert.InRange(Dc.transform.eulerAngles.y, 327, 329);
		// After all this motion, the camera must still sit on the dino's first camera point,
		// within 0.01.
		Assert.True(Vector3.Distance(Dc.MainDino_player.CamPos[0].transform.position, GameManager._instance.ObjCam.transform.position) < 0.01f);
	}

	/// <summary>
	/// Same checks as Fire in the combat tests, split so that a button can stay held across other
	/// steps.
	/// </summary>
	static void Press(string name) { Assert.True(Host.Click(name)); }
	static void Release(string name) { Assert.True(Host.Release(name)); }

	[Fact]
	public void WalkingIntoTreesScoresAndCountsUpToTheTarget()
	{
		StartGame(1);
		Wait(1);
		GameObject[] trees = World.SceneObjects.Where(o => o.tag == "Tree_Palm").ToArray();
		// Level 1 has three palm trees.
		Assert.Equal(3, trees.Length);
		Hold(KeyCode.UpArrow, 0.6f);
		Assert.Equal("Damage   5", Txt("Score"));
		// Running 0.6 s into the first tree scores 5, shown in the Score text and in two floating
		// +5 labels.
		Assert.Equal(2, World.SceneObjects.Count(o => o.name == "ScoreUp(Clone)" && o.GetComponent<Text>().text == "+5"));
		Assert.Equal("Trees 1 / 2", Obj("Mission1").transform.GetChild(1).GetComponent<Text>().text);
		Assert.Equal("SecondHit", trees[0].tag);
		// The hit tree counts toward Trees 1 / 2, is retagged SecondHit and is knocked along +x.
		Assert.True(trees[0].GetComponent<Rigidbody>().velocity.x > 1);
		Hold(KeyCode.UpArrow, 2);
		Assert.Equal("Trees 2 / 2", Obj("Mission1").transform.GetChild(1).GetComponent<Text>().text);
		// The second tree completes the mission and shows its tick in child 0.
		Assert.True(Obj("Mission1").transform.GetChild(0).gameObject.activeSelf);
		Hold(KeyCode.UpArrow, 1);
		Assert.Equal("Damage   15", Txt("Score"));
		// The third tree still scores, bringing the total to 15, but TargetCountDone stays at 2.
		// The score is saved to PlayerPrefs.
		Assert.Equal(2, CityTaskScript.myScript.TargetCountDone);
		Assert.Equal(15, PlayerPrefs.GetInt(MyGameprefs.LevelScore));
		Wait(1);
		// The floating labels are gone a second later.
		Assert.DoesNotContain(World.SceneObjects, o => o.name == "ScoreUp(Clone)");
	}

	[Fact]
	public void SoldierProgressStopsAtTheTarget()
	{
		StartGame(12);
		CityTaskScript.myScript.Count_Soldier = 5;
		// Gives the level a five-soldier mission shown in the first slot.
		CityTaskScript.myScript.TickObj_Soldier = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
		Wait(1);
		GameObject soldier = World.SceneObjects.First(o => o.tag == "Soldier");
		for (int i = 0; i < 7; i++)
			Touch(soldier);
		Assert.Equal(7, DinoCollider.Count_Soldier);
		Assert.Equal(5, CityTaskScript.myScript.TargetCountDone);
		Assert.Equal("Soldiers 5 / 5", GamePlayScript.mee.MissionsObj_ui[0].transform.GetChild(1).GetComponent<Text>().text);
		// Seven touches count seven soldiers and score 70, 10 each, but mission progress stops at
		// 5 / 5.
		Assert.Equal(70, DinoCollider.myScript.ScoreInGame);
		Assert.Contains("Die", soldier.GetComponent<Animator>().Triggers);
	}

	[Fact]
	public void AnObjectScoresOnceButARobotOnEveryContact()
	{
		StartGame(5);
		Wait(1);
		GameObject container = World.SceneObjects.First(o => o.tag == "Home_Container");
		Touch(container);
		Touch(container);
		// Touching a container twice scores its 10 only once.
		Assert.Equal(10, DinoCollider.myScript.ScoreInGame);
		GameObject robot = World.SceneObjects.First(o => o.tag == "Robot");
		Touch(robot);
		Touch(robot);
		// Each robot touch scores 20 (10 + 2 × 20 = 50), yet the robot is counted once, 1 / 3.
		Assert.Equal(50, DinoCollider.myScript.ScoreInGame);
		Assert.Equal(1, DinoCollider.Count_Robots);
		Assert.Equal("Robots 1 / 3", Obj("Mission1").transform.GetChild(1).GetComponent<Text>().text);
	}

	[Fact]
	public void BreathHealsUpToTheMaximum()
	{
		StartGame(2);
		Dc.MainDino_player.DinoHealth = 80;
		GameObject breath = World.SceneObjects.First(o => o.tag == "breath");
		Touch(breath);
		// Breath heals from 80 only up to the maximum of 100, fills the bar and is used up.
		Assert.Equal(100, Dc.MainDino_player.DinoHealth);
		Assert.Equal(1, Dc.HealthObj_ui.fillAmount);
		Assert.False(breath.activeSelf);
	}

	[Fact]
	public void ElectricBoxesBreakOnlyFromLayer15()
	{
		StartGame(2);
		GameObject box = World.SceneObjects.First(o => o.tag == "Electric_Boxes");
		Touch(box);
		// A touch from the dino's usual layer leaves the box unscored and untagged.
		Assert.Equal(0, DinoCollider.myScript.ScoreInGame);
		Assert.Equal("Electric_Boxes", box.tag);
		Dc.gameObject.layer = 15;
		Touch(box);
		// On layer 15 the box breaks for 35, showing its first child and hiding its second.
		Assert.Equal(35, DinoCollider.myScript.ScoreInGame);
		Assert.True(box.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(box.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void VehiclesPeopleAndWallsGoDownAndASecondHitPushesAgain()
	{
		StartGame(2);
		Wait(1);
		GameObject car = World.SceneObjects.First(o => o.name == "Car");
		Touch(car);
		Assert.False(car.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		Assert.False(car.GetComponent<NaviMeshManager>().enabled);
		Assert.True(car.transform.GetChild(0).gameObject.activeSelf);
		GameObject people = World.SceneObjects.First(o => o.tag == "People");
		Touch(people);
		Assert.False(people.activeSelf);
		Assert.Contains("DieAnim", people.GetComponent<Animator>().Triggers);
		// The car loses navigation and shows its first child, and the person is hidden with
		// DieAnim. Together they score 80.
		Assert.Equal(80, DinoCollider.myScript.ScoreInGame);
		GameObject wall = World.SceneObjects.First(o => o.tag == "Wall");
		Touch(wall);
		Wait(2);
		// A hit wall has settled to y=0 two seconds later.
		Assert.Equal(0, wall.transform.position.y);
		Wait(5);
		// Seven seconds after the hit, the car's Rigidbody is gone.
		Assert.Null(car.GetComponent<Rigidbody>());
		Touch(car);
		Assert.Equal(15, car.layer);
		Assert.NotNull(car.GetComponent<Rigidbody>());
		// A second touch puts the car on layer 15 and gives it a Rigidbody again to push it,
		// without scoring more.
		Assert.Equal(80, DinoCollider.myScript.ScoreInGame);
	}
}
