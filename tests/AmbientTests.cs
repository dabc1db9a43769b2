/*
 * Exercises the scene's ambient movers, lights, cameras and input through the Play base class.
 * Each test either builds a bare GameObject with one component or starts a level with StartGame.
 * It then advances simulated time with Wait or Hold and asserts on transforms, components and UI.
 * Host.Frame is a single frame's step, so Wait(Host.Frame) lets one update run before the checks.
 * Keys, axes, buttons and touches set on Input stay set, so the tests turn each one off before a
 * step that needs it off.
 */
using System.Linq;
using System.Reflection;
using Fabric.Answers.Internal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AmbientTests : Play
{
	[Fact]
	public void PeopleWalkForwardThirtySecondsThenTurnAndWalkBackTen()
	{
		GameObject man = new GameObject("Man");
		// A yaw of 90 degrees makes the walker's forward +x, which is why the checks read
		// position.x.
		man.transform.localEulerAngles = new Vector3(0, 90, 0);
		man.AddComponent<PeopleRunning>();
		Wait(30);
		// The range implies about 2 units per second: 30 s forward puts x near 60, with ±1 for
		// frame stepping.
		Assert.InRange(man.transform.position.x, 59, 61);
		Wait(10);
		Assert.Equal(270, man.transform.localEulerAngles.y, 1);
		// Ten seconds after the turn, the heading is 270 (facing -x) and x has come back about 20
		// units to near 40, the same speed in reverse.
		Assert.InRange(man.transform.position.x, 39, 41);
	}

	[Fact]
	public void RotatorTurnsZByTimeAndXYByFrame()
	{
		StartGame(2);
		rotator r = World.SceneObjects.First(o => o.name == "Blades").GetComponent<rotator>();
		// Zeroing the rotation first makes the angle read afterwards equal to what the rotator
		// added.
		r.transform.localRotation = Quaternion.identity;
		Wait(0.5f);
		// 90 degrees in 0.5 s means zz turns at 180 degrees per second of time.
		Assert.Equal(90, r.transform.localEulerAngles.z, 0);
		r.transform.localRotation = Quaternion.identity;
		r.zz = 0;
		r.yy = 1;
		Wait(0.5f);
		// With zz cleared, only yy turns the blades. At 1 degree per frame, 15 degrees after 0.5 s
		// means the simulation runs 30 frames per second.
		Assert.Equal(15, r.transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void TheLampFlickersBetweenZeroAndFour()
	{
		StartGame(2);
		Light light = Obj("Lamp").GetComponent<Light>();
		// Samples intensity once per frame for ten frames. Every sample must lie in [0, 4], and
		// more than five distinct values show it changes nearly every frame.
		float[] seen = Enumerable.Range(0, 10).Select(i => { Wait(Host.Frame); return light.intensity; }).ToArray();
		Assert.All(seen, v => Assert.InRange(v, 0, 4));
		Assert.True(seen.Distinct().Count() > 5);
	}

	[Fact]
	public void ACarsAnimationSpeedChangesWithinHalfToOneAndAHalf()
	{
		StartGame(2);
		GameObject car = World.SceneObjects.First(o => o.name == "Car");
		car.GetComponent<CarSpeedControoler>().ChangeSpeed();
		Assert.InRange(car.GetComponent<Animator>().speed, 0.5f, 1.5f);
		// Ruling out exactly 1 makes an animator whose speed ChangeSpeed left untouched fail.
		Assert.NotEqual(1, car.GetComponent<Animator>().speed);
	}

	[Fact]
	public void SpaceMakesTheStatueAttack()
	{
		StartGame(2);
		Hold(KeyCode.Space, Host.Frame);
		Assert.Equal("Attack", Obj("DinoStatue").GetComponent<Animation>().playing);
	}

	[Fact]
	public void AnEnemyDinoBarksWhenItRuns()
	{
		StartGame(1);
		Wait(0.5f);
		// Forcing Is_GameStarted lets the enemies act without waiting out the start sequence.
		PlayArea.mYScript.Is_GameStarted = true;
		AttackDino a = GameManager._instance.scr_LevelInfo.mlist_Animals[0];
		// x=55 is the spot the combat tests use for an enemy that chases the player. Half a second
		// later its bark must be playing.
		a.transform.position = new Vector3(55, 0, 0);
		Wait(0.5f);
		Assert.True(a.GetComponent<DinoSoundController>().barkSnd.isPlaying);
	}

	[Fact]
	public void AnAnimalStartsAtFullHealthWithItsOwnAnimator()
	{
		StartGame(2);
		AnimalBehavior cow = Obj("Cow").GetComponent<AnimalBehavior>();
		Assert.Equal(50, cow.mf_CurrentHealth);
		Assert.Same(cow.GetComponent<Animator>(), cow.m_Animator);
		// The cached fields must hold the very components on the same object, not copies or nulls.
		Assert.Same(cow.GetComponent<UnityEngine.AI.NavMeshAgent>(), cow.m_Agent);
	}

	[Fact]
	public void TheBloodEffectFadesInAndOut()
	{
		StartGame(2);
		Wait(1);
		Image blood = PlayArea.mYScript.mg_BloodEffect.GetComponent<Image>();
		Dc.ApplyDamagetoDino(5);
		Wait(0.35f);
		Assert.Equal(0.7f, blood.color.a, 2);
		Wait(0.5f);
		// Damage at about 1 s starts the fade. 0.35 s later alpha is 0.7, and by 0.85 s it is back
		// to 0, both to two decimals.
		Assert.Equal(0, blood.color.a, 2);
	}

	[Fact]
	public void TheScoreTextIsTintedFromTopToBottom()
	{
		StartGame(2);
		// Touching a House or Tree_Big object scores, so the Score text has vertices. The gradient
		// then gives the top ones (y=10) full red and the bottom ones (y=0) none.
		GameObject box = World.SceneObjects.First(o => o.tag == "House" || o.tag == "Tree_Big");
		Touch(box);
		Text score = Obj("Score").GetComponent<Text>();
		Assert.Equal(255, score.vertices.First(v => v.position.y == 10).color.r);
		Assert.Equal(0, score.vertices.First(v => v.position.y == 0).color.r);
	}

	[Fact]
	public void AHorizontalGradientTintsFromLeftToRight()
	{
		GameObject go = new GameObject("Title");
		Gradient g = go.AddComponent<Gradient>();
		g.GradientType = Gradient.Type.Horizontal;
		Text t = go.AddComponent<Text>();
		t.text = "DINO";
		Assert.Equal(0, t.vertices.First().color.g);
		// The leftmost first vertex has green 0 and the rightmost has 255, so a horizontal
		// gradient runs left to right.
		Assert.Equal(255, t.vertices.Last(v => v.position.x == t.vertices.Max(w => w.position.x)).color.g);
	}

	[Fact]
	public void CamerasMapIconsAndShake()
	{
		StartGame(2);
		Wait(0.5f);
		Assert.Equal(100, Camera.main.layerCullDistances[17]);
		Click("EnterBattle");
		Wait(Host.Frame);
		CheckMapobject map = Dc.mg_TakeGunObj.GetComponent<CheckMapobject>();
		Assert.Equal(new Vector3(20, 0, 300), map.Iconobj.transform.position);
		Dc.transform.position = Vector3.zero;
		Wait(Host.Frame);
		// With the dino moved to the origin, the icon sits 50 units from it, so the icon's place
		// follows the dino rather than staying on the pickup at (20, 0, 300).
		Assert.Equal(50, map.Iconobj.transform.position.magnitude, 1);
		map.DisableSmoke();
		Assert.False(map.mg_Smoke.activeSelf);
		GameManager._instance.ShakeCam();
		Assert.Equal("Default", Camera.main.GetComponent<Animator>().state);
	}

	/// <summary>
	/// Reads a private float of FlyCamera by name through reflection. A wrong name makes GetField
	/// return null, and GetValue then throws.
	/// </summary>
	static float Field(FlyCamera cam, string name) { return (float)typeof(FlyCamera).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cam); }

	[Fact]
	public void AFlyCameraMovesTurnsAndZooms()
	{
		GameObject go = new GameObject("FlyCam");
		go.AddComponent<Camera>();
		FlyCamera cam = go.AddComponent<FlyCamera>();
		// One frame lets FlyCamera initialise, after which currentDistance is 5.
		Wait(Host.Frame);
		Assert.Equal(5, Field(cam, "currentDistance"), 3);
		Hold(KeyCode.W, 1);
		Assert.InRange(go.transform.position.z, 5.9f, 6);
		Input.SetMouseButton(1, true);
		Wait(1);
		Assert.False(Cursor.visible);
		Assert.Equal(180, go.transform.eulerAngles.y, 0);
		Input.SetMouseButton(1, false);
		Vector3 p = go.transform.position;
		Input.SetAxis("Mouse ScrollWheel", 1);
		Wait(1);
		Assert.Equal(0.6f, Field(cam, "desiredDistance"), 3);
		// Zooming moves the camera itself: its travel along its forward since p equals how far
		// currentDistance shrank from 5, to one decimal.
		Assert.Equal(5 - Field(cam, "currentDistance"), Vector3.Dot(go.transform.position - p, go.transform.forward), 1);
		Input.SetAxis("Mouse ScrollWheel", -1);
		Wait(1);
		Assert.Equal(20, Field(cam, "desiredDistance"), 3);
		Input.SetAxis("Mouse ScrollWheel", 0);
		p = go.transform.position;
		Input.SetMouseButton(2, true);
		Input.SetAxis("Mouse X", 1);
		Wait(1);
		// With the middle button held and Mouse X at 1, the camera pans. After a second it has
		// moved about 8.5 to 9.1 units to its left.
		Assert.InRange(Vector3.Dot(go.transform.position - p, go.transform.right), -9.1f, -8.5f);
	}

	[Fact]
	public void OrbitPitchIsClampedToItsLimits()
	{
		GameObject go = new GameObject("FlyCam");
		FlyCamera cam = go.AddComponent<FlyCamera>();
		Wait(Host.Frame);
		Input.SetKey(KeyCode.LeftAlt, true);
		Input.SetMouseButton(2, true);
		Input.SetAxis("Mouse Y", -25);
		Wait(Host.Frame);
		// Mouse Y at -25 drives pitch past the limit, so yDeg stops at 80, and +50 stops it at
		// -80. The limits are ±80, and pitch runs opposite to Mouse Y.
		Assert.Equal(80, Field(cam, "yDeg"));
		Input.SetAxis("Mouse Y", 50);
		Wait(Host.Frame);
		Assert.Equal(-80, Field(cam, "yDeg"));
	}

	[Fact]
	public void TheJumpButtonReachesTheDino()
	{
		StartGame(2);
		// (1150, 100) lies on the jump button, while (100, 100) in the next test lies outside it.
		Input.mousePosition = new Vector3(1150, 100, 0);
		Input.SetMouseButton(0, true);
		Wait(Host.Frame);
		Input.SetMouseButton(0, false);
		Wait(0.2f);
		Assert.True(Dc.transform.position.y > 0.5f);
		Wait(2);
		// Two seconds after the jump, the dino is back exactly on the ground.
		Assert.Equal(0, Dc.transform.position.y);
		Hold(KeyCode.Space, Host.Frame);
		Wait(0.2f);
		Assert.True(Dc.transform.position.y > 0.5f);
	}

	[Fact]
	public void AClickButtonPressesOnlyInsideAndReleasesOnMouseUp()
	{
		StartGame(2);
		Input.mousePosition = new Vector3(100, 100, 0);
		Input.SetMouseButton(0, true);
		Wait(2 * Host.Frame);
		// A press that starts outside the button never fires Jump.
		Assert.False(CrossPlatformInput.GetButtonDown("Jump"));
		Input.SetMouseButton(0, false);
		Wait(Host.Frame);
		Input.mousePosition = new Vector3(1150, 100, 0);
		// Two rounds show that a release re-arms the button for another press.
		for (int i = 0; i < 2; i++)
		{
			Input.SetMouseButton(0, true);
			Wait(2 * Host.Frame);
			Assert.True(CrossPlatformInput.GetButtonDown("Jump"));
			Input.SetMouseButton(0, false);
			Wait(Host.Frame);
		}
	}

	[Fact]
	public void ATouchButtonPressesOnlyOnATouchThatBeginsInside()
	{
		TouchButton button = new TouchButton();
		button.Enable("Fire", false, new Rect(0, 0, 100, 100));
		// A touch that only moves over the button, without beginning there, doesn't press it.
		Input.touches.Add(new Touch { position = new Vector2(50, 50), phase = TouchPhase.Moved });
		button.Update();
		Wait(Host.Frame);
		Assert.False(CrossPlatformInput.GetButtonDown("Fire"));
		// A touch that begins outside, at x=150, doesn't press it either.
		Input.touches[0] = new Touch { position = new Vector2(150, 50), phase = TouchPhase.Began };
		button.Update();
		Wait(Host.Frame);
		Assert.False(CrossPlatformInput.GetButtonDown("Fire"));
		Input.touches[0] = new Touch { position = new Vector2(50, 50), phase = TouchPhase.Began };
		button.Update();
		Wait(Host.Frame);
		Assert.True(CrossPlatformInput.GetButtonDown("Fire"));
		// Clearing the touches and updating once lets the button see the finger lift, so a new
		// touch that begins inside presses it again.
		Input.touches.Clear();
		button.Update();
		Input.touches.Add(new Touch { position = new Vector2(50, 50), phase = TouchPhase.Began });
		button.Update();
		Wait(Host.Frame);
		Assert.True(CrossPlatformInput.GetButtonDown("Fire"));
	}

	[Fact]
	public void AnAnswersEventGoesThroughTheJavaBridge()
	{
		// Calls is static, so it is cleared to keep entries from other tests out of the exact
		// sequence compared below.
		AndroidJavaObject.Calls.Clear();
		AnswersSharedInstanceJavaObject answers = new AnswersSharedInstanceJavaObject();
		answers.Log("logLevelEnd", new AnswersEventInstanceJavaObject("LevelEndEvent"));
		// Logging one event must make exactly two Java calls in order: fetching the shared
		// instance, then the named log method with the event's Java class as its argument.
		Assert.Equal(new[] { "com.crashlytics.android.answers.Answers.getInstance()", "com.crashlytics.android.answers.Answers.logLevelEnd(com.crashlytics.android.answers.LevelEndEvent)" }, AndroidJavaObject.Calls);
	}
}
