// The host's scene and prefab builders: in code, just the objects, components, children and
// references that the game's scripts read, with blank placeholders for art and sound.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Kinds and Counts are read together, both indexed by level minus one and then by target slot, so
/// every row of the one must have the same length as the matching row of the other.
/// </summary>
public static class Scenes
{
	// Each level's targets in CityTaskScript.AssignTask's order: kind and count.
	public static readonly string[][] Kinds = {
		new[] { "Trees", "Animals" }, new[] { "Containers", "Animals" }, new[] { "OilTankers", "Animals" }, new[] { "Trees", "Animals" },
		new[] { "Robots", "Animals", "Containers" }, new[] { "House", "Trees", "Animals" }, new[] { "WoodenBox", "Animals" },
		new[] { "Robots", "Animals" }, new[] { "OilTankers", "Containers", "Animals" }, new[] { "Trees", "Robots", "Animals" },
		new[] { "WoodenBox", "OilTankers", "Animals" }, new[] { "House", "Trees", "Robots", "Animals" },
		new[] { "Containers", "Trees", "Animals" }, new[] { "OilTankers", "WoodenBox", "Animals" }, new[] { "Robots", "House", "Trees", "Animals" } };
	/// <summary>
	/// Parallel to Kinds, row by row. For example, row 5 pairs Robots, Animals and Containers with
	/// 3, 10 and 4.
	/// </summary>
	public static readonly int[][] Counts = {
		new[] { 2, 2 }, new[] { 5, 5 }, new[] { 6, 6 }, new[] { 8, 8 }, new[] { 3, 10, 4 }, new[] { 5, 5, 10 }, new[] { 8, 13 }, new[] { 6, 11 },
		new[] { 6, 4, 10 }, new[] { 8, 3, 10 }, new[] { 10, 3, 12 }, new[] { 10, 5, 2, 13 }, new[] { 10, 5, 12 }, new[] { 10, 8, 12 }, new[] { 6, 6, 5, 12 } };
	/// <summary>
	/// Format strings keyed by target kind, with {0} taking the count. Every kind named in Kinds
	/// needs an entry here, or Missions throws on the dictionary lookup.
	/// </summary>
	static readonly Dictionary<string, string> Verb = new Dictionary<string, string> {
		{ "Trees", "Smash {0} Trees" }, { "Animals", "Kill {0} Animals" }, { "Containers", "Smash {0} Containers" }, { "OilTankers", "Blast {0} Oil Tankers" },
		{ "Robots", "Destroy {0} Robots" }, { "House", "Smash {0} Houses" }, { "WoodenBox", "Smash {0} Wooden Boxes" } };
	/// <summary>
	/// The tag Level puts on each smashable kind. Animals and Robots have no entry, because Level
	/// handles those two with spawners before it would reach this lookup.
	/// </summary>
	static readonly Dictionary<string, string> Tag = new Dictionary<string, string> {
		{ "Trees", "Tree_Palm" }, { "Containers", "Home_Container" }, { "OilTankers", "OilTanker" }, { "House", "House" }, { "WoodenBox", "wood" } };

	/// <summary>The four mission texts of a level (1-based), empty where it has fewer targets.</summary>
	public static string[] Missions(int level)
	{
		// Four slots, to match the four mission texts on the menu's level page and the pre-level
		// page. A level with fewer kinds leaves the rest as empty strings. A level outside 1 to 15
		// throws on the table index.
		string[] m = { "", "", "", "" };
		// Example: Missions(5) gives "Destroy 3 Robots", "Kill 10 Animals", "Smash 4 Containers"
		// and "".
		for (int i = 0; i < Kinds[level - 1].Length; i++)
			m[i] = string.Format(Verb[Kinds[level - 1][i]], Counts[level - 1][i]);
		return m;
	}

	/// <summary>
	/// Scene entries store the builder methods, which run when the scene is loaded. Prefab entries
	/// are built right here, once each. Host.Start resets the world before calling this, so the
	/// prefabs land in a fresh world.
	/// </summary>
	public static void Register()
	{
		World.Scenes["Loading"] = Loading;
		World.Scenes["Menu"] = Menu;
		World.Scenes["Ingame_BK"] = Game;
		World.Prefabs["Soldier"] = Prefab(() => Walker<SoldierController>("Soldier"));
		World.Prefabs["Tanker"] = Prefab(() => Vehicle("Tanker"));
		World.Prefabs["Jeep Launcher"] = Prefab(() => Vehicle("Jeep Launcher"));
		World.Prefabs["Drone"] = Prefab(Drone);
		// The six robot names share one builder, but each call builds its own separate object.
		for (int i = 1; i <= 6; i++)
			World.Prefabs["Robot_" + i] = Prefab(() => Walker<Robot_AI>("Robot"));
		World.Prefabs["AttackDino"] = Prefab(() => Animal("AttackDino"));
	}

	// ---------- helpers ----------

	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// SetParent with worldPositionStays false, so x, y and z below are local to the parent.
		// Without a parent they are world coordinates.
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, z);
		// Activation comes last, after the object is parented and placed.
		go.SetActive(active);
		return go;
	}

	/// <summary>Builds with the root inactive, so nothing wakes, and keeps the result out of the scene.</summary>
	static GameObject Prefab(Func<GameObject> build)
	{
		GameObject go = build();
		World.MakePrefab(go);
		// Activated only after MakePrefab has taken the object, so the stored template itself is
		// active.
		go.SetActive(true);
		return go;
	}

	static Text Txt(string name, GameObject parent, string text = "")
	{
		// Each Text goes on its own new child object, so Host.Show lists it under that object's
		// name.
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static AudioSource Snd(string name, GameObject parent, float length = 1)
	{
		AudioSource a = Obj(name, parent).AddComponent<AudioSource>();
		// A blank clip that has only a length. The music clips use 180; other sounds use the
		// default 1.
		a.clip = new AudioClip { length = length };
		return a;
	}

	static ParticleSystem Fx(string name, GameObject parent) { return Obj(name, parent).AddComponent<ParticleSystem>(); }

	static GameObject Btn(string name, GameObject parent, Action<GameObject> click)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>();
		// The listener passes the button's own object, so one shared handler such as
		// ms.BUttonClick can serve many buttons. Several buttons share a name (Back_btn,
		// Store_btn, Retry, Home_btn), and Host.Find picks the last active one built.
		go.AddComponent<Button>().onClick.AddListener(() => click(go));
		return go;
	}

	static GameObject Hold(string name, GameObject parent, Action press, Action release)
	{
		GameObject go = Btn(name, parent, o => press());
		// Press goes through onClick and release through onRelease, which the host's press and
		// release commands invoke.
		go.GetComponent<Button>().onRelease.AddListener(release);
		return go;
	}

	static SphereCollider Col(GameObject go, float radius, bool trigger = false)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		// Colliders are solid unless asked otherwise. The only trigger here is TakeGuns under the
		// gun pick-up.
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Tagged(string name, string tag, GameObject parent, float x, float z, float radius = 1.5f)
	{
		// Always placed at ground height, y 0. Callers that need another height, such as Wall,
		// move the object afterwards.
		GameObject go = Obj(name, parent, true, x, 0, z);
		go.tag = tag;
		Col(go, radius);
		return go;
	}

	static Camera Cam(string name, GameObject parent = null, bool active = true)
	{
		return Obj(name, parent, active).AddComponent<Camera>();
	}

	static GUITexture Gui(string name, GameObject parent, float x, float y, float w, float h)
	{
		GUITexture g = Obj(name, parent).AddComponent<GUITexture>();
		// The rectangle is x, y, width, height. Example: LevelTouch covers 1280 by 300 starting at
		// y 200.
		g.pixelInset = new Rect(x, y, w, h);
		return g;
	}

	// ---------- Loading ----------

	static void Loading()
	{
		// Each of the three scenes builds its own AdManager first. The store and level-complete
		// buttons reach it through AdManager.instance.
		Obj("AdManager").AddComponent<AdManager>();
		GameObject canvas = Obj("Canvas");
		Loading_RS l = Obj("Loading", canvas).AddComponent<Loading_RS>();
		l.txt_Loading1 = Txt("LoadingTitle", canvas, "Loading");
		l.txt_Loading = Txt("LoadingText", canvas, "Please wait");
	}

	// ---------- Menu ----------

	static void Menu()
	{
		Obj("AdManager").AddComponent<AdManager>();
		GameObject root = Obj("MenuScript");
		// MenuScript and UpgardePage sit on the same root object.
		MenuScript ms = root.AddComponent<MenuScript>();
		UpgardePage up = root.AddComponent<UpgardePage>();
		up.DinoPrices = new int[14];
		// Price index i costs 1000 * i, so index 4 costs 4000. Index 0 keeps the array default of
		// 0.
		for (int i = 1; i < 14; i++)
			up.DinoPrices[i] = 1000 * i;
		ms.MyGameCam = Obj("Main Camera");
		ms.MyGameCam.tag = "MainCamera";
		ms.MyGameCam.AddComponent<Camera>();
		ms.Pos_AtMenu = Obj("Pos_AtMenu", null, true, 0, 5, -20);
		ms.Cam_Upgrade = Cam("Cam_Upgrade", null, false);
		ms.mg_DinoObj = Obj("mg_DinoObj");
		ms.Dinosaurs = new GameObject[14];
		for (int i = 0; i < 14; i++)
			ms.Dinosaurs[i] = Obj("MenuDino" + (i + 1), ms.mg_DinoObj, i == 0);
		GameObject sounds = Obj("Sounds");
		ms.Sound_Menu = Snd("MenuMusic", sounds, 180);
		ms.Sound_Upgrade = Snd("UpgradeMusic", sounds, 180);
		ms.MbtnSound = Snd("ButtonSound", sounds);
		// Sound_Button refers to the same object as MbtnSound, not a second sound.
		ms.Sound_Button = ms.MbtnSound.gameObject;
		GameObject canvas = Obj("Canvas");
		ms.Shuuter = Obj("Shutter", canvas).AddComponent<Image>();
		Action<GameObject> click = ms.BUttonClick;

		// All six pages start inactive, and MenuScript decides which one shows. Host.Find checks
		// activeInHierarchy, so buttons on a hidden page cannot be clicked.
		GameObject menu = ms.Menu_Ui = Obj("Menu_Ui", canvas, false);
		GameObject dinos = ms.Upgrade_Ui = Obj("Upgrade_Ui", canvas, false);
		GameObject levels = ms.LevelSelection_Ui = Obj("LevelSelection_Ui", canvas, false);
		GameObject store = ms.Store_Ui = Obj("Store_Ui", canvas, false);
		GameObject nocash = ms.Nocash_Ui = Obj("NoCashPop", canvas, false);
		GameObject settings = ms.Settings_Ui = Obj("Settings_Ui", canvas, false);
		// One coin text for each of the menu, dino and store pages.
		ms.Text_TotalCoins = new[] { Txt("MenuCoins", menu), Txt("DinoCoins", dinos), Txt("StoreCoins", store) };
		foreach (string b in new[] { "MenuPlay", "ls_selection", "set_btn", "Store_btn" })
			Btn(b, menu, click);
		Btn("MoreGames", menu, o => ms.Call_MG());
		Btn("Leaderboard", menu, o => ms.Call_LB());
		Btn("Achievements", menu, o => ms.Call_Ach());
		// Store_btn is also built on the menu page and on the no-cash pop-up. Each copy is found
		// only while its own page is active.
		foreach (string b in new[] { "PrevDino", "NextDino", "DinoBuy", "DinoPlay", "charaselect", "Store_btn", "Back_btn" })
			Btn(b, dinos, click);
		Btn("Store_btn", nocash, click);
		Btn("CloseNoCash", nocash, click);
		Sound_RS sound = settings.AddComponent<Sound_RS>();
		sound.mytxt = Txt("SoundText", settings);
		Btn("Sound", settings, o => sound.BtnClick());
		Btn("Back_btn", settings, click);

		// Level page: the chosen level, its missions and reward, and the list of all levels.
		LevelSelectionPage lp = levels.AddComponent<LevelSelectionPage>();
		lp.Text_LevelNum = Txt("LevelNum", levels);
		ms.Level_imge = Obj("LevelImage", levels).AddComponent<Image>();
		// Four texts, matching the four strings each Missions call returns.
		ms.Missions_level = new Text[4];
		for (int i = 0; i < 4; i++)
			ms.Missions_level[i] = Txt("Mission" + (i + 1), levels);
		ms.Levelreward_txt = Txt("Reward", levels);
		foreach (string b in new[] { "prevLevel", "NextLevel", "LevelPlay", "Back_btn" })
			Btn(b, levels, click);
		ms.MissionsInLevel = new MenuScript.Leveldata[15];
		for (int i = 0; i < 15; i++)
			ms.MissionsInLevel[i] = new MenuScript.Leveldata { lvlimage = new Sprite { name = "Level" + (i + 1) }, MissionData = Missions(i + 1) };

		GameObject list = Obj("LevelList", levels);
		LevelSelectionHandler lh = list.AddComponent<LevelSelectionHandler>();
		lh.mg_LvlObj = Obj("Levels", list);
		for (int i = 1; i <= 15; i++)
		{
			// A per-iteration copy for the closure. The click runs later, and by then the shared
			// loop variable i would be 16 for every button.
			int n = i;
			// Each level button has a child named Label carrying a Text, so Show lists these as
			// "Label".
			Obj("Label", Btn("Level" + i, lh.mg_LvlObj, o => lh.Select_Level(n))).AddComponent<Text>();
		}
		lh.spr_LockStatus = new[] { new Sprite { name = "Locked" }, new Sprite { name = "Unlocked" } };
		// Enumerating a Transform yields its direct children, here the 15 level buttons, so every
		// level starts on the Locked sprite.
		foreach (Transform t in lh.mg_LvlObj.transform)
			t.GetComponent<Image>().sprite = lh.spr_LockStatus[0];
		lh._ScrollBar = Obj("LevelScrollbar", list).AddComponent<Scrollbar>();
		lh.Text_TotalCoins = Txt("LevelCoins", list);
		lh.Text_ShieldCount = Txt("Shields", list);
		lh.mi_ShieldCost = 500;
		lh.mg_Nocash = Obj("NoCashShield", list);
		// An x scale of 0 hides NoCashShield while leaving it active.
		lh.mg_Nocash.transform.localScale = new Vector3(0, 1, 1);
		lh.mg_Shield = Obj("Shield", list);
		Btn("BuyShield", list, o => lh.BuyShield());
		LevelScroll ls = list.AddComponent<LevelScroll>();
		ls.DragableObj = lh.mg_LvlObj;
		ls.SpeedScroll = 100;
		// The level strip's drag bounds: Maxlimit is -30 and Minlimit is 0.
		ls.Maxlimit = -30;
		ls.Minlimit = 0;
		ls.TouchTexture = Gui("LevelTouch", list, 0, 200, 1280, 300);
		ls.Is_LevelSel = true;
		LevelDetails details = Obj("LevelDetails", list).AddComponent<LevelDetails>();
		details.mi_CurrentLevel = 1;
		for (int i = 0; i < 4; i++)
			details.Text_Targets.Add(Txt("TargetText", Obj("Target" + (i + 1), details.gameObject)));

		// Store: the purchases (unpaid here) and their highlight, and two drag strips.
		StoreBtnHighlight hl = store.AddComponent<StoreBtnHighlight>();
		string[] buys = { "UnlockAllLevels", "UnlockAllDinos", "NoAds", "UnlockAll" };
		// BuyItem codes, aligned by index with buys: UnlockAllLevels is 2, UnlockAllDinos 1, NoAds
		// 3 and UnlockAll 4. The level-complete page uses the same 2 and 1.
		int[] items = { 2, 1, 3, 4 };
		for (int i = 0; i < buys.Length; i++)
		{
			// Copied per iteration so each closure keeps its own code rather than the loop's last
			// value.
			int item = items[i];
			hl.mlist_Btns.Add(Btn(buys[i], store, o => AdManager.instance.BuyItem(item, false)));
		}
		// These picks index mlist_Btns, so they depend on the order of buys above. Reordering buys
		// would wire the menu's references to the wrong buttons.
		ms.mg_BtnUnlockAllLevels = new[] { hl.mlist_Btns[0] };
		ms.mg_BtnUnlockAllUpgrades = new[] { hl.mlist_Btns[1] };
		ms.mg_BtnNoAds = hl.mlist_Btns[2];
		ms.mg_BtnUnlockAll = hl.mlist_Btns[3];
		Btn("Back_btn", store, click);
		Upgrade_Scroll us = store.AddComponent<Upgrade_Scroll>();
		us.DragableObj = Obj("StoreItems", store);
		us.ScrollerObj = Obj("Scroller", store, true, 0, 0.3f, 0);
		us.SpeedScroll = 100;
		// The store strip drags between -50 and 50, unlike the level strip's -30 to 0.
		us.Maxlimit = 50;
		us.Minlimit = -50;
		us.TouchTexture = Gui("StoreTouch", store, 200, 100, 800, 600);
		us.Camera_DR = Cam("StoreCamera", store);
		// The popup camera starts off and the store camera starts on.
		us.Camera_Popup = Cam("PopupCamera", store, false);
		us.Is_UpgradePage = true;
		LevelScroll2 ls2 = store.AddComponent<LevelScroll2>();
		ls2.DragableObj = Obj("StoreStrip", store);
		ls2.SpeedScroll = 100;
		ls2.Maxlimit = -30;
		ls2.Minlimit = 0;
		ls2.TouchTexture = Gui("StripTouch", store, 0, 0, 1280, 100);
		ls2.Is_LevelSel2 = true;
	}

	// ---------- prefabs ----------

	static GameObject Bar(GameObject parent)
	{
		// HealthBar sits 6 units above the parent. The object returned is the inner Bar, not
		// HealthBar.
		return Obj("Bar", Obj("HealthBar", parent, true, 0, 6, 0));
	}

	static GameObject Animal(string name)
	{
		// The root starts inactive, like every prefab builder's root, before Prefab registers it.
		GameObject go = Obj(name, null, false);
		go.tag = "Animal";
		Col(go, 4);
		Animator an = go.AddComponent<Animator>();
		// Attack is linked to DamgetoPlayer at 0.5 and Run to barkSound at 0.3.
		an.AddEvent("Attack", 0.5f, "DamgetoPlayer");
		an.AddEvent("Run", 0.3f, "barkSound");
		go.AddComponent<NavMeshAgent>();
		AttackDino a = go.AddComponent<AttackDino>();
		a.mf_WalkSpeed = 8;
		a.mf_RunSpeed = 14;
		a.mf_MainHealth = 100;
		a._fDisttoRespond = 60;
		a.mb_WithGuns = true;
		a.mg_HealthObj = Bar(go);
		a.mg_EnemyPoint = Obj("MapPoint", go);
		a.mg_Guns = new[] { Obj("Gun", go) };
		a.mg_SmokeEffect = Obj("Smoke", go, false);
		a.FireEffect = new[] { Fx("Fire1", go), Fx("Fire2", go) };
		// Two fire points, 1 unit either side, 3 up and 3 ahead, one for each of the two
		// FireEffect systems.
		a.mt_FirePos = new[] { Obj("FirePos1", go, true, 1, 3, 3).transform, Obj("FirePos2", go, true, -1, 3, 3).transform };
		go.AddComponent<DinoSoundController>().barkSnd = Snd("Bark", go);
		return go;
	}

	static GameObject Drone()
	{
		GameObject go = Obj("Drone", null, false);
		go.tag = "Drone";
		Col(go, 3);
		DroneController d = go.AddComponent<DroneController>();
		d.mg_Canons = new[] { Obj("Canon1", go, true, 1, 0, 0), Obj("Canon2", go, true, -1, 0, 0) };
		// Each fire point is a child of its own canon, 1 unit ahead, so it follows that canon.
		d.mt_FirePos = new[] { Obj("FirePos", d.mg_Canons[0], true, 0, 0, 1).transform, Obj("FirePos", d.mg_Canons[1], true, 0, 0, 1).transform };
		d.FireEffect = new[] { Fx("Fire1", go), Fx("Fire2", go) };
		d.mg_HealthObj = Bar(go);
		d.mg_BlastEffect = Obj("Blast", go, false);
		d.mf_DisttoShoot = 40;
		d.mf_MainHealth = 60;
		d.mg_EnemyPoint = Obj("MapPoint", go);
		for (int i = 0; i < 2; i++)
		{
			// Two kinematic parts in mlist_Obj, so physics leaves them still until something
			// changes that flag.
			Rigidbody part = Obj("Part", go).AddComponent<Rigidbody>();
			part.isKinematic = true;
			d.mlist_Obj.Add(part);
		}
		return go;
	}

	/// <summary>A robot or a soldier: tagged by its name, walking, animated, and its script.</summary>
	static GameObject Walker<T>(string name) where T : Component, new()
	{
		GameObject go = Obj(name, null, false);
		// The tag equals the name passed in: Soldier for the soldier prefab and Robot for all six
		// robots.
		go.tag = name;
		Col(go, 2);
		go.AddComponent<Animator>();
		go.AddComponent<NavMeshAgent>();
		// The new() constraint on T lets any script type be added without a separate builder.
		go.AddComponent<T>();
		return go;
	}

	static GameObject Vehicle(string name)
	{
		GameObject go = Obj(name, null, false);
		go.tag = "Vehicle";
		Col(go, 2.5f);
		// An inactive Blast child, the same pattern as the level's car and bus.
		Obj("Blast", go, false);
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<NaviMeshManager>();
		return go;
	}

	static void Spawn(GameObject level, CreatEnemy.e_ObjType type, float x, float y, float z)
	{
		// The spawner object is named "Spawn" plus the enum name, for example SpawnDrone.
		Obj("Spawn" + type, level, true, x, y, z).AddComponent<CreatEnemy>().m_ObjType = type;
	}

	/// <summary>
	/// Level n: its targets in a line ahead of the dino (+X), its animals in a ring far round it,
	/// one of each other thing the dino can smash on a second line (+Z), and an armed enemy dino
	/// off the line from the battle area's entry to its gun pick-up. Level 1 also holds a drone far
	/// ahead whose blast opens the next mission.
	/// </summary>
	static GameObject Level(int n)
	{
		// The level root starts inactive, like the other builders' roots.
		GameObject lvl = Obj("Level" + n, null, false);
		LevelInfo info = lvl.AddComponent<LevelInfo>();
		// x runs along one line shared by all non-animal kinds, moving 8 per item. Example, level
		// 5: four robot spawners at 15, 23, 31 and 39, then five containers at 47, 55, 63, 71 and
		// 79.
		float x = 15;
		for (int k = 0; k < Kinds[n - 1].Length; k++)
		{
			string kind = Kinds[n - 1][k];
			int count = Counts[n - 1][k];
			if (kind == "Animals")
			{
				// The target is count, but count + 3 animals are placed. Level 1, for instance,
				// needs 2 kills out of 5 animals.
				info._iLevelTargets = count;
				info._iTotalAnimals = count + 3;
				for (int i = 0; i < count + 3; i++)
				{
					// Even spacing on a circle of radius 150. With 5 animals the angle step is
					// 2π/5, which is 72°.
					float a = i * 2 * Mathf.PI / (count + 3);
					Spawn(lvl, CreatEnemy.e_ObjType.Animal, 150 * Mathf.Cos(a), 0, 150 * Mathf.Sin(a));
				}
				// Skips the line loop, so animals take no place on the x line and x does not
				// advance.
				continue;
			}
			// One item more than the mission asks: 4 spawners for "Destroy 3 Robots".
			for (int i = 0; i < count + 1; i++, x += 8)
			{
				if (kind == "Robots")
					Spawn(lvl, CreatEnemy.e_ObjType.Robot, x, 0, 0);
				else
					Obj("Effect", Tagged(kind, Tag[kind], lvl, x, 0), false);
			}
		}
		// The second line runs along z = 20, from x 10 to x 66 in steps of 8.
		Tagged("StreetLight", "StreetLight", lvl, 10, 20, 1);
		GameObject box = Tagged("ElectricBox", "Electric_Boxes", lvl, 18, 20);
		Obj("Sparks", box, false);
		Obj("Light", box);
		GameObject fan = Tagged("Fan", "Fan", lvl, 26, 20, 2);
		Obj("Base", fan);
		Obj("Blades", fan).AddComponent<rotator>().zz = 180;
		GameObject people = Tagged("People", "People", lvl, 34, 20, 1);
		people.AddComponent<Animator>();
		people.AddComponent<PeopleRunning>();
		Tagged("Breath", "breath", lvl, 42, 20, 1);
		GameObject wall = Tagged("Wall", "Wall", lvl, 50, 20, 2);
		// Tagged placed the wall at y 0; it is lifted to y 5 here.
		wall.transform.localPosition = new Vector3(50, 5, 20);
		Tagged("Tree", "Tree_Big", lvl, 58, 20);
		GameObject car = Tagged("Car", "Vehicle", lvl, 66, 20, 2);
		Obj("Blast", car, false);
		car.AddComponent<Animator>();
		car.AddComponent<CarSpeedControoler>();
		car.AddComponent<NavMeshAgent>().speed = 6;
		NaviMeshManager nav = car.AddComponent<NaviMeshManager>();
		// The car's points are children of the level, not of the car, so they stay in place while
		// the car moves between them at speed 6.
		nav.Points = new[] { Obj("CarPoint1", lvl, true, 66, 0, 60).transform, Obj("CarPoint2", lvl, true, 120, 0, 60).transform };
		GameObject bus = Tagged("Bus", "Vehicle", lvl, -20, 40, 2);
		Obj("Blast", bus, false);
		hoMove ho = bus.AddComponent<hoMove>();
		// Waypoints for the bus's hoMove, also parented to the level.
		ho.waypoints = new[] { Obj("BusPoint1", lvl, true, -20, 0, 80).transform, Obj("BusPoint2", lvl, true, -60, 0, 80).transform };
		Spawn(lvl, CreatEnemy.e_ObjType.Soldier, -30, 0, -30);
		Spawn(lvl, CreatEnemy.e_ObjType.Tanker, -40, 0, -40);
		Spawn(lvl, CreatEnemy.e_ObjType.RocketLauncher, -50, 0, -50);
		Spawn(lvl, CreatEnemy.e_ObjType.Drone, 0, 3, -120);
		Spawn(lvl, CreatEnemy.e_ObjType.AttackDino, -10, 0, 350);
		if (n == 1)
		{
			// Built directly rather than through Prefab. It is activated only after it is
			// parented, placed and given Nextmission. Its level root is still inactive at this
			// point.
			GameObject drone = Drone();
			drone.transform.SetParent(lvl.transform, false);
			drone.transform.localPosition = new Vector3(100, 3, 0);
			drone.GetComponent<DroneController>().Nextmission = Obj("NextMission", lvl, false);
			drone.SetActive(true);
		}
		return lvl;
	}

	// ---------- the game ----------

	static void Game()
	{
		Obj("AdManager").AddComponent<AdManager>();
		GameManager gm = Obj("GameManager").AddComponent<GameManager>();
		GameObject canvas = Obj("Canvas");
		GameObject hud = Obj("PlayArea", canvas);
		PlayArea pa = hud.AddComponent<PlayArea>();
		GameTimerHandler timer = Obj("GameTimer", canvas).AddComponent<GameTimerHandler>();
		// The timer is given the whole PlayArea HUD object.
		timer.Obj = hud;
		timer.TimerTxt = Txt("Timer", hud);
		CityTaskScript task = Obj("TaskObj").AddComponent<CityTaskScript>();

		// The player's dinos under the DinoController, which moves them.
		GameObject dcGo = Obj("DinoController");
		// The Player tag, a radius 3 collider and a 500 mass Rigidbody go on the controller
		// object, not on the individual dinos.
		dcGo.tag = "Player";
		Col(dcGo, 3);
		dcGo.AddComponent<Rigidbody>().mass = 500;
		DinoController dc = dcGo.AddComponent<DinoController>();
		DinoCollider dcol = dcGo.AddComponent<DinoCollider>();
		dc.MyDino = new GameObject[14];
		for (int i = 0; i < 14; i++)
		{
			// All 14 dinos start inactive. Each deals 20 damage and aims at a point 250 units
			// ahead along +X.
			GameObject d = dc.MyDino[i] = Obj("Dino" + (i + 1), dcGo, false);
			d.AddComponent<Animation>();
			Dino_Obj o = d.AddComponent<Dino_Obj>();
			o.MakeDamage = 20;
			// Three camera spots: behind and above, overhead at 40, and close behind.
			o.CamPos = new[] { Obj("CamPos1", d, true, -25, 12, 0), Obj("CamPos2", d, true, 0, 40, 0), Obj("CamPos3", d, true, -8, 6, 0) };
			o.TargetPoint = Obj("TargetPoint", d, true, 250, 2, 0);
			GameObject guns = Obj("Guns", d, false);
			o.mg_Guns = new[] { guns };
			// Two guns, one on each side at z of 1 and -1, under a Guns object that starts
			// inactive.
			o.ShootPoint = new[] { Obj("Gun1", guns, true, 1.5f, 2, 1).AddComponent<BulletGenrator>(), Obj("Gun2", guns, true, 1.5f, 2, -1).AddComponent<BulletGenrator>() };
			o.mg_Flammer = Obj("Flammer", d, false);
			RaycastShoot ray = Obj("FlameRay", o.mg_Flammer, true, 1.5f, 2, 0).AddComponent<RaycastShoot>();
			ray.FireeEffect = ray.gameObject.AddComponent<ParticleSystem>();
			o.scr_raycast = new[] { ray };
			o.mg_ShieldEffect = Obj("ShieldEffect", d, false);
		}
		dc.Sound_FootStep = Snd("FootStep", dcGo).gameObject;
		dc.MyDinoPlaces = Obj("MyDinoPlaces");
		// Fifteen entries each, one dino position and one level template per level.
		dc.mt_DinoPos = new Transform[15];
		dc.LevelsObj = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			dc.mt_DinoPos[i] = Obj("DinoPos" + (i + 1)).transform;
			// Prefab invokes build at once, so the lambda reads i during this iteration and builds
			// Level(1) through Level(15).
			dc.LevelsObj[i] = Prefab(() => Level(i + 1));
		}
		dc._gEnvironment = Obj("Environment");
		dc._gForest = Obj("Forest", dc._gEnvironment);
		dc._gSnow = Obj("Snow", dc._gEnvironment);
		dc._gDesert = Obj("Desert", dc._gEnvironment);
		// The only two animal prefabs referenced here, Raptor and Trex, both built by Animal.
		dc.mg_AllAnimals = new[] { Prefab(() => Animal("Raptor")), Prefab(() => Animal("Trex")) };
		dc.mt_BattlePos = Obj("BattlePos", null, true, 0, 0, 300).transform;
		// Inactive at (20, 0, 300), 20 units along x from BattlePos at (0, 0, 300).
		dc.mg_TakeGunObj = Obj("GunPickup", null, false, 20, 0, 300);
		CheckMapobject map = dc.mg_TakeGunObj.AddComponent<CheckMapobject>();
		map.Iconobj = Obj("GunIcon", dc.mg_TakeGunObj);
		map.mg_Smoke = Obj("Smoke", dc.mg_TakeGunObj);
		// The one trigger collider, radius 2, on a child of the pick-up.
		Col(Obj("TakeGuns", dc.mg_TakeGunObj), 2, true);
		GameObject lamp = Obj("Lamp", dc._gEnvironment, true, 5, 8, 5);
		lamp.AddComponent<Flickering_Light>().light = lamp.AddComponent<Light>();
		GameObject statue = Obj("DinoStatue", dc._gEnvironment, true, -30, 0, 0);
		statue.AddComponent<Animcheck>().myanim = statue.AddComponent<Animation>();
		GameObject cow = Obj("Cow", dc._gEnvironment, true, -30, 0, 30);
		cow.AddComponent<Animator>();
		cow.AddComponent<NavMeshAgent>();
		cow.AddComponent<AnimalBehavior>().mf_MainHealth = 50;

		// Cameras: the game camera (with the in-game UI script), the minimap and the pointer.
		GameObject camGo = Obj("Main Camera", dcGo);
		camGo.tag = "MainCamera";
		camGo.AddComponent<Camera>();
		camGo.AddComponent<Animator>();
		camGo.AddComponent<CameraRenderingScript>();
		GamePlayScript gp = camGo.AddComponent<GamePlayScript>();
		gp.CamScriptObj = camGo.AddComponent<CamScript>();
		gm.ObjCam = camGo;
		dc.MyCameraa = camGo;
		GameObject mini = Obj("MinimapCam", dcGo, true, 0, 800, 0);
		// The minimap sits 800 units up with an orthographic size of 80 and follows the first
		// dino.
		mini.AddComponent<Camera>().orthographicSize = 80;
		mini.AddComponent<FollowDinoCam>().Target = dc.MyDino[0];
		Cam("MinimapCam2", mini).orthographicSize = 80;
		gp.MinmapCam = mini;
		gp.RefMiniMap1 = Cam("RefMiniMap1", null, false).gameObject;
		// The two reference minimap cameras see different layers: mask 1 is layer 0 and mask 2 is
		// layer 1.
		gp.RefMiniMap1.GetComponent<Camera>().cullingMask = 1;
		gp.RefMiniMap2 = Cam("RefMiniMap2", null, false).gameObject;
		gp.RefMiniMap2.GetComponent<Camera>().cullingMask = 2;
		gp.DinoArrow = Obj("DinoArrow", mini);
		gp.pointerCam = Cam("PointerCam");
		gp.TaskObj = task.gameObject;

		// Bullets: the player's pool and the enemies' pool, on the Ignore Raycast layer.
		BulletType bt = Obj("BulletType").AddComponent<BulletType>();
		bt.AllBullets = Obj("AllBullets");
		bt.AllBullets_Ai = Obj("AllBullets_Ai");
		for (int i = 0; i < 34; i++)
		{
			// 34 bullets: the first 10 go to the player's pool and the other 24 to the enemies'
			// pool.
			GameObject b = Obj("Bullet" + i, i < 10 ? bt.AllBullets : bt.AllBullets_Ai, false);
			b.layer = 2;
			b.AddComponent<Rigidbody>().useGravity = false;
			Col(b, 0.3f);
			b.AddComponent<AIBullet>();
		}
		bt.Sound_Bullet = Snd("BulletSound", bt.gameObject);
		Text_Up tu = Obj("Text_Up").AddComponent<Text_Up>();
		tu.TextPrefab = Prefab(() => { GameObject t = Obj("ScoreUp", null, false); t.AddComponent<Text>(); return t; });
		dcol.BloodPart = Prefab(() => Obj("Blood", null, false));
		// Display words for each kind, as plain strings on DinoCollider. WoodenBoxData and
		// HouseData use the plural wording of the mission texts.
		dcol.TreesData = "Trees";
		dcol.AnimalData = "Animals";
		dcol.ContainersData = "Containers";
		dcol.WoodenBoxData = "Wooden Boxes";
		dcol.HouseData = "Houses";
		dcol.RobotData = "Robots";
		dcol.DronesData = "Drones";
		dcol.SoldierData = "Soldiers";

		// The in-game UI.
		pa.Text_TargetCount = Txt("TargetCount", hud);
		pa.Text_AliveCount = Txt("AliveCount", hud);
		pa.Text_ShieldCount = Txt("ShieldCount", hud);
		dcol.Text_ScoreInGame = Txt("Score", hud);
		// The score text carries a Gradient component.
		dcol.Text_ScoreInGame.gameObject.AddComponent<Gradient>();
		dc.MyHelpText = Txt("HelpText", hud);
		dc.HealthObj_ui = Obj("Health", hud).AddComponent<Image>();
		GameObject sounds = Obj("Sounds");
		pa.Sound_TimeUp = Snd("TimeUp", sounds).gameObject;
		pa.Sound_LevelComp = Snd("LevelComp", sounds).gameObject;
		pa.Sound_LevelComp2 = Snd("LevelComp2", sounds).gameObject;
		pa.Sound_LevelFail = Snd("LevelFail", sounds).gameObject;
		pa.Sound_LevelFail2 = Snd("LevelFail2", sounds).gameObject;
		pa.Sound_Blast1 = Snd("Blast1", sounds);
		pa.Sound_Blast2 = Snd("Blast2", sounds);
		pa.Sound_tankShoot = Snd("TankShoot", sounds);
		pa.Sound_tankmove = Snd("TankMove", sounds);
		pa.Sound_Human = Snd("Human", sounds);
		pa.Sound_Button = Snd("Button", sounds);
		Action<GameObject> clicks = gp.ButtonClicks;
		// These three HUD buttons share gp.ButtonClicks, which receives the clicked object.
		foreach (string b in new[] { "PauseBtn", "cameraBtn", "miniMap_btn" })
			Btn(b, hud, clicks);
		GameObject panel = Obj("MissionPanel", hud);
		// The mission button hands its panel to gp.Mission_btn rather than going through
		// ButtonClicks.
		Btn("Mission_btn", hud, o => gp.Mission_btn(panel));
		gp.MissionsObj_ui = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			// Four mission slots, each with an inactive Tick and a MissionText.
			GameObject slot = Obj("Mission" + (i + 1), panel);
			gp.MissionsObj_ui[i] = slot.AddComponent<Image>();
			Obj("Tick", slot, false);
			Txt("MissionText", slot);
		}
		Btn("ZoomBtn", hud, o => gp.ZoomInOut());
		Btn("HelpBtn", hud, o => pa.Show_Help());
		Btn("HintBtn", hud, o => pa.Call_HintObj());
		Btn("ShieldBtn", hud, o => pa.EnableShieldPower());
		Btn("EnterBattle", hud, o => dc.EnterintoBattleArea());
		Btn("makeFailForce", hud, o => pa.makeFailForce());
		// The normal controls are attack, a hold-to-run button wired to RunForwardFast(true) and
		// (false), and jump.
		pa.mg_NormalControls = new[] { Btn("AttackBtn", hud, o => gp.Btn_Attack()), Hold("FastRun", hud, () => dc.RunForwardFast(true), () => dc.RunForwardFast(false)), Btn("JumpBtn", hud, o => dc.JumpFromButton()) };
		pa.mg_ShootingControls = new[] { Hold("FireBtn", hud, bt.StartShooting, bt.StopShooting) };
		pa.mg_BtnFlammer = Hold("FlameBtn", hud, bt.StartShootFlame, bt.StopShootFlame);
		// The flame button starts off. Unlike the pages, it is built active and then turned off.
		pa.mg_BtnFlammer.SetActive(false);
		// A GUITexture-based jump control at 1100, 50, size 120 by 120, next to the JumpBtn UI
		// button.
		ButtonB jump = Gui("Jump", hud, 1100, 50, 120, 120).gameObject.AddComponent<ButtonB>();
		jump.buttonName = "Jump";

		// Pages.
		GameObject help = pa.mg_HelpObj = Obj("HelpPage", hud, false);
		Btn("HelpcloseBtn", help, clicks);
		pa.mg_ConnectingPage = Obj("ConnectingPage", hud, false);
		GameObject pause = pa.PausePage = Obj("PausePage", hud, false);
		Btn("closeBtnPause", pause, clicks);
		Btn("Home_btn", pause, clicks);
		Btn("Retry", pause, o => pa.RetryLevel());
		GameObject legend = gp.LegendMapObj = Obj("LegendMap", hud, false);
		Btn("legendMap_btn", legend, clicks);
		Btn("StopDrag", legend, o => gp.StopDrag());
		// A second closeBtnPause, on the legend map. Find returns whichever active copy was built
		// last.
		Btn("closeBtnPause", legend, clicks);
		GameObject lc = pa.LevelCompletePage = Obj("LevelCompletePage", hud, false);
		Btn("Home_btn", lc, clicks);
		Btn("Retry", lc, o => pa.RetryLevel());
		Btn("FBShare", lc, o => pa.Call_FBShare());
		// Same purchase codes as in the menu store: 2 unlocks all levels and 1 unlocks all dinos.
		pa.mg_BtnUnlockAllLevels = Btn("UnlockAllLevels", lc, o => AdManager.instance.BuyItem(2, false));
		pa.mg_BtnUnlockAllUpgrades = Btn("UnlockAllDinos", lc, o => AdManager.instance.BuyItem(1, false));
		GameObject lf = pa.LevelFailPage = Obj("LevelFailPage", hud, false);
		pa.Text_WinStatus = Txt("WinStatus", lf);
		Btn("Home_btn", lf, clicks);
		Btn("Retry", lf, o => pa.RetryLevel());
		GameObject popups = Obj("FailPopups", hud, false);
		// PopUpLevelFail is active, but its parent FailPopups is not. Its buttons become clickable
		// only once FailPopups is activated.
		GameObject pop = pa.PopUpLevelFail = Obj("PopUpLevelFail", popups);
		pa.Failmsg_txt = Txt("FailMsg", pop);
		Btn("WatchVideo", pop, o => pa.ResumeGamePlay());
		Btn("DummyResume", pop, o => pa.DummyResume());
		Btn("TimesUpIn", pop, o => pa.TimesUpIn());
		Btn("CloseTimePop", pop, o => pa.CloseTimePop());
		Btn("retryLevel", pop, clicks);
		// PopUpLevel2Fail, unlike its sibling, is inactive itself as well.
		pa.PopUpLevel2Fail = Obj("PopUpLevel2Fail", popups, false);
		GameObject mc = pa.MissionCompletePage = Obj("MissionCompletePage", hud, false);
		Btn("CloseMission", mc, o => pa.CloseMissionCompletpage());
		pa.mg_GunActivatePopup = Obj("GunActivatePopup", hud, false);
		pa.Text_Timer = Txt("GunTimer", pa.mg_GunActivatePopup);
		pa.mg_ShooyingHelp = Obj("ShootingHelp", hud, false);
		Btn("closeBtn", pa.mg_ShooyingHelp, clicks);
		pa.mg_HintObj = Obj("HintPage", hud, false);
		Btn("HintClose", pa.mg_HintObj, o => pa.HintClose());
		pa.mg_ContinueHint = Obj("ContinueHint", pa.mg_HintObj);
		// A zero scale hides these two objects while leaving them active.
		pa.mg_ContinueHint.transform.localScale = Vector3.zero;
		pa.mg_RemoveEffect = Obj("RemoveEffect", hud);
		pa.mg_RemoveEffect.transform.localScale = Vector3.zero;
		pa.Text_RandName = Txt("RandName", pa.mg_RemoveEffect);
		pa._sRandomNames.AddRange(new[] { "Rex", "Spike", "Blue", "Tank" });
		// BloodEffect, then FadeObj, are appended as the last two children of the HUD, each with a
		// transparent black Image.
		foreach (string f in new[] { "BloodEffect", "FadeObj" })
		{
			FadeInOut fade = Obj(f, hud).AddComponent<FadeInOut>();
			fade.FadeImage = fade.gameObject;
			fade.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
		}
		// Reads back the two objects just built by child position. Adding another HUD child
		// between the loop and these lines would shift both indices.
		pa.mg_BloodEffect = hud.transform.GetChild(hud.transform.childCount - 2).gameObject;
		pa.mg_FadeObj = hud.transform.GetChild(hud.transform.childCount - 1).gameObject;

		// The pre-level mission page.
		GameObject pre = gp.NewPrelevelTask = Obj("PreLevelTask", hud, false);
		LevelMissionpage mp = pre.AddComponent<LevelMissionpage>();
		mp.MissionTime_txt = Txt("MissionTime", pre);
		mp.MissionSlots = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			// Four mission slots with a SlotText each, matching the four mission texts.
			mp.MissionSlots[i] = Obj("Slot" + (i + 1), pre).AddComponent<Image>();
			Txt("SlotText", mp.MissionSlots[i].gameObject);
		}
		// Blank sprites, one per target kind and named after it, for the pre-level page's slot
		// images.
		mp.Tree_image = new Sprite { name = "Tree" };
		mp.Animal_image = new Sprite { name = "Animal" };
		mp.Container_image = new Sprite { name = "Container" };
		mp.OilTanker_image = new Sprite { name = "OilTanker" };
		mp.Robot_image = new Sprite { name = "Robot" };
		mp.House_image = new Sprite { name = "House" };
		mp.WoodenBox_image = new Sprite { name = "WoodenBox" };
		Btn("closeBtn", pre, clicks);
	}
}
