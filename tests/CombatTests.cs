/*
 * Drives fights in a running level. Most tests start level 1 through AnimalAt, which lets the
 * start run half a second, forces Is_GameStarted and moves the first animal in the level's list to
 * a chosen spot. The tests then fire, wait and check health, animation triggers, counters and UI
 * text. The level's animal list, the static counters on DinoCollider and CityTaskScript, and the
 * player's health are shared state read after each action. Some tests raise the player's health
 * first so it survives long stretches of enemy fire.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Play
{
	/// <summary>
	/// The level's LevelInfo holds the animal list and the target and alive counters.
	/// </summary>
	static LevelInfo Info { get { return GameManager._instance.scr_LevelInfo; } }

	/// <summary>A level 1 game under way, one of its animals moved to that spot.</summary>
	static AttackDino AnimalAt(float x, float z)
	{
		StartGame(1);
		Wait(0.5f);
		PlayArea.mYScript.Is_GameStarted = true;
		AttackDino a = Info.mlist_Animals[0];
		a.transform.position = new Vector3(x, 0, z);
		return a;
	}

	static void Fire(float seconds)
	{
		// Click and Release report success, and a false result fails the test at once rather than
		// letting the wait run with no shot.
		Assert.True(Host.Click("FireBtn"));
		Wait(seconds);
		Assert.True(Host.Release("FireBtn"));
	}

	[Fact]
	public void GunsArePickedUpAndBulletsAndFlameHurtEnemies()
	{
		// Owning one flamer makes the level start with the flamer object active.
		MyGameprefs._iFlamerOwned = 1;
		AttackDino a = AnimalAt(30, 0);
		Assert.True(Dc.MainDino_player.mg_Flammer.activeSelf);
		Assert.True(Host.Click("FireBtn"));
		Assert.True(Host.Release("FireBtn"));
		Fire(0.3f);
		// Starting health is 100 (see the halving test), so the click and the 0.3 s burst took 60
		// in all.
		Assert.Equal(40, a.mf_Health);
		// The first enemy is parked far away so that the second, now at x=30, alone takes the
		// flame.
		a.transform.position = new Vector3(0, 0, 150);
		a = Info.mlist_Animals[1];
		a.transform.position = new Vector3(30, 0, 0);
		Assert.True(Host.Click("FlameBtn"));
		Wait(0.1f);
		Assert.True(Host.Release("FlameBtn"));
		Assert.Equal(75, a.mf_Health);
		Assert.True(Dc.MainDino_player.scr_raycast[0].FireeEffect.isPlaying);
		Assert.True(Host.Click("FlameBtn"));
		Wait(1.95f);
		Assert.True(Host.Release("FlameBtn"));
		// 0.1 s of flame left 75, and nearly two more seconds only take it down to 50.
		Assert.Equal(50, a.mf_Health);
		Click("EnterBattle");
		// EnterBattle places the dino at (0, 0, 300), beside the gun pickup.
		Assert.Equal(new Vector3(0, 0, 300), Dc.transform.position);
		GameObject pickup = Dc.mg_TakeGunObj;
		Assert.True(pickup.activeSelf);
		Hold(KeyCode.UpArrow, 1);
		Assert.False(pickup.activeSelf);
		Assert.False(pickup.GetComponent<CheckMapobject>().Iconobj.activeSelf);
		Assert.Equal("Took", pickup.transform.GetChild(1).name);
		Assert.True(PlayArea.mYScript.mg_GunActivatePopup.activeSelf);
		Assert.False(Active("AttackBtn"));
		// The activation popup counts down. 1.2 s in it reads 2 sec, and about 3.2 s in it has
		// closed with the fire, attack and help controls back.
		Wait(1.2f);
		Assert.Equal("2 sec", Txt("GunTimer"));
		Wait(2);
		Assert.False(PlayArea.mYScript.mg_GunActivatePopup.activeSelf);
		Assert.True(Active("FireBtn"));
		Assert.True(Active("AttackBtn"));
		Assert.True(Active("ShootingHelp"));
	}

	[Fact]
	public void TheArmedEnemyDinosShotsLeaveTheGunPickUpToThePlayer()
	{
		// The enemy is parked at z=150, out of the fight. Four seconds of enemy fire after
		// entering battle must leave the pickup there for the player.
		AnimalAt(0, 150);
		Click("EnterBattle");
		Wait(4);
		Assert.True(Dc.mg_TakeGunObj.activeSelf);
	}

	[Fact]
	public void AnEnemyDinoChasesAttacksShootsAndDiesAsAKill()
	{
		AttackDino a = AnimalAt(55, 0);
		Wait(2.5f);
		// From x=55, the enemy closes in and stops at about x=38 to 41 within 2.5 s.
		Assert.InRange(a.transform.position.x, 38, 41);
		Assert.Contains("Attack", a.m_Animator.Triggers);
		// Its attacks took 3 of the player's 100, which the bar shows as 0.97.
		Assert.Equal(97, Dc.MainDino_player.DinoHealth);
		Assert.Equal(0.97f, Dc.HealthObj_ui.fillAmount, 3);
		// At least one pooled AI bullet is active, so the enemy also shoots.
		Assert.Contains(BulletType.mee.AllBullets_Ai.transform.Cast<Transform>(), b => b.gameObject.activeSelf);
		Vector3 home = Dc.transform.position, stopped = a.transform.position;
		// Moving the player 200 units away makes the stopped enemy move again. Both are then put
		// back where they were.
		Dc.transform.position = new Vector3(0, 0, -200);
		Wait(2);
		Assert.NotEqual(stopped, a.transform.position);
		Dc.transform.position = home;
		a.transform.position = stopped;
		Wait(1);
		Fire(1.5f);
		Assert.Equal(0, a.mf_Health);
		Assert.Equal(AttackDino.e_AnimState.Died, a.m_AnimState);
		Assert.Contains("Die", a.m_Animator.Triggers);
		Assert.False(a.m_Agent.enabled);
		Assert.Equal(1, Info._iTargetDoneCount);
		// A player kill counts one of two targets and drops the shown alive count from 5 to 4.
		Assert.Equal("Targets : 1 / 2", Txt("TargetCount"));
		Assert.Equal("Alive : 4", Txt("AliveCount"));
		Wait(7);
		// Seven seconds later the dead enemy's object is destroyed, which Unity's == reports as
		// null. The first list entry is now a different animal, which starts moving.
		Assert.True(a == null);
		AttackDino far = Info.mlist_Animals[0];
		Vector3 start = far.transform.position;
		Wait(2);
		Assert.NotEqual(start, far.transform.position);
	}

	[Fact]
	public void DamageIsHalvedAndAKillCountsOnceForThePlayerOnly()
	{
		AttackDino a = AnimalAt(0, 150);
		AttackDino b = Info.mlist_Animals[1];
		a.ApplyDamage(40, true);
		// The player's damage is halved: 40 takes 100 down to 80.
		Assert.Equal(80, a.mf_Health);
		a.ApplyDamage(200, true);
		// The first 200 hit, halved to 100, kills from 80. The second hit lands on a dead animal
		// and changes neither counter.
		a.ApplyDamage(200, true);
		Assert.Equal(1, Info._iTargetDoneCount);
		Assert.Equal(-1, Info._iAliveCount);
		// A kill without the player flag lowers the alive counter but not the targets done. Both
		// dead animals leave the list, five down to three.
		b.ApplyDamage(200);
		Assert.Equal(1, Info._iTargetDoneCount);
		Assert.Equal(-2, Info._iAliveCount);
		Assert.Equal(3, Info.mlist_Animals.Count);
	}

	[Fact]
	public void DronesRobotsAndSoldiersGoDownUnderFire()
	{
		AnimalAt(0, 150);
		// Raised health lets the player outlast the drone's fire during the waits.
		Dc.MainDino_player.DinoMainHealth = Dc.MainDino_player.DinoHealth = 1000;
		DroneController drone = World.SceneObjects.Select(o => o.GetComponent<DroneController>()).First(d => d != null);
		drone.transform.position = new Vector3(30, 3, 0);
		Wait(1.5f);
		// The drone at (30, 3, 0) has hit the player within 1.5 s.
		Assert.True(Dc.MainDino_player.DinoHealth < 1000);
		Fire(0.4f);
		Assert.True(drone.mf_Health <= 0);
		Assert.True(drone.mg_BlastEffect.activeSelf);
		// Once down, the drone is counted, retagged SecondHit and loses its enemy marker. The
		// first entry of mlist_Obj stops being kinematic.
		Assert.Equal(1, DinoCollider.Count_Drones);
		Assert.Equal("SecondHit", drone.tag);
		Assert.False(drone.mg_EnemyPoint.activeSelf);
		Assert.False(drone.mlist_Obj[0].isKinematic);
		drone.transform.position = new Vector3(0, 3, -1000);
		Wait(2);
		// Robot and Soldier prefabs are loaded from Resources and spawned in front of the player,
		// at x=60 and x=30.
		GameObject robot = ((GameObject)Object.Instantiate(Resources.Load("Robot_1"), new Vector3(60, 0, 0), Quaternion.identity));
		Fire(1);
		Assert.True(robot.GetComponent<Robot_AI>().Health <= 0);
		Assert.Contains("Die", robot.GetComponent<Animator>().Triggers);
		Assert.False(robot.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		Object.Destroy(robot);
		GameObject soldier = ((GameObject)Object.Instantiate(Resources.Load("Soldier"), new Vector3(30, 0, 0), Quaternion.identity));
		Fire(1);
		Assert.True(soldier.GetComponent<SoldierController>().Health <= 0);
		Assert.Contains("Die", soldier.GetComponent<Animator>().Triggers);
	}

	[Fact]
	public void ADronesBlastCountsAndScoresOnceAndOpensTheNextMission()
	{
		AnimalAt(0, 150);
		CityTaskScript.myScript.Count_Drones = 1;
		// Gives the mission a one-drone target, displayed in the first mission slot.
		CityTaskScript.myScript.TickObj_Drone = GamePlayScript.mee.MissionsObj_ui[0].gameObject;
		// Picks a drone whose Nextmission is set, which must start hidden.
		DroneController drone = World.SceneObjects.Select(o => o.GetComponent<DroneController>()).First(d => d != null && d.Nextmission != null);
		Assert.False(drone.Nextmission.activeSelf);
		Wait(0.6f);
		int score = Dc.GetComponent<DinoCollider>().ScoreInGame;
		Fire(1);
		Assert.Equal(1, DinoCollider.Count_Drones);
		Assert.Same(Dc.GetComponent<DinoCollider>(), DinoCollider.myScript);
		// One blast adds 100 to the score.
		Assert.Equal(score + 100, DinoCollider.myScript.ScoreInGame);
		Assert.Equal(1, CityTaskScript.myScript.TargetCountDone);
		Assert.Equal("Drones 1 / 1", GamePlayScript.mee.MissionsObj_ui[0].transform.GetChild(1).GetComponent<Text>().text);
		Assert.True(drone.Nextmission.activeSelf);
		// Filling the only target shows Drones 1 / 1, reveals the next mission and flags the
		// mission as complete. The page itself appears within about a second.
		Assert.True(PlayArea.IsIn_missionComplete);
		Wait(1.1f);
		Assert.True(PlayArea.mYScript.MissionCompletePage.activeSelf);
		Click("CloseMission");
		Assert.False(PlayArea.IsIn_missionComplete);
	}

	[Fact]
	public void TheShieldBlocksShotsAndBitesUntilItWearsOff()
	{
		MyGameprefs._iShieldCount = 1;
		AttackDino a = AnimalAt(0, 150);
		Click("ShieldBtn");
		// With one shield in stock, using it leaves 0 and shows the shield effect.
		Assert.Equal("0", Txt("ShieldCount"));
		Assert.True(Dc.MainDino_player.mg_ShieldEffect.activeSelf);
		Dc.ApplyDamagetoDino(10);
		a.DamgetoPlayer();
		// While shielded, both a direct 10 of damage and a bite are blocked.
		Assert.Equal(100, Dc.MainDino_player.DinoHealth);
		Wait(7);
		Assert.False(Dc.Is_InShieldPower);
		Click("ShieldBtn");
		// After 7 s the shield has worn off, and a second press does nothing with none left.
		Assert.False(Dc.Is_InShieldPower);
		Dc.ApplyDamagetoDino(10);
		a.DamgetoPlayer();
		// Unshielded, the 10 of damage and one bite together take 11.
		Assert.Equal(89, Dc.MainDino_player.DinoHealth);
	}

	[Fact]
	public void EnemyShotsCycleThroughPoolBulletsOneToTwentyOne()
	{
		AnimalAt(0, 150);
		Dc.MainDino_player.DinoMainHealth = Dc.MainDino_player.DinoHealth = 1000;
		// High health keeps the player alive for 18 s of drone fire from (0, 3, 30).
		World.SceneObjects.Select(o => o.GetComponent<DroneController>()).First(d => d != null).transform.position = new Vector3(0, 3, 30);
		HashSet<int> used = new HashSet<int>();
		Transform pool = BulletType.mee.AllBullets_Ai.transform;
		// 30 × 18 frames is 18 s at 30 frames per second. Every active pool child index is
		// recorded each frame.
		for (int f = 0; f < 30 * 18; f++)
		{
			Wait(Host.Frame);
			for (int i = 0; i < pool.childCount; i++)
				if (pool.GetChild(i).gameObject.activeSelf)
					used.Add(i);
		}
		// Exactly indices 1 to 21 are used: child 0 and anything past 21 never fire.
		Assert.Equal(Enumerable.Range(1, 21), used.OrderBy(i => i));
	}
}
