using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test starts from: a fresh world (prefs in memory, Random seeded, game statics as a new
/// process has them), and what they drive it with: the host's own calls.
/// </summary>
public abstract class Play : IDisposable
{
	protected Play()
	{
		MenuScript.ComingForLevels = false;
		MyGameprefs._iFlamerOwned = 0;
		Sound_RS.Sound = false;
		World.Reset();
		UnityEngine.Random.InitState(7);
		Scenes.Register();
	}

	/// <summary>No script may have thrown.</summary>
	public void Dispose()
	{
		Assert.Empty(World.Exceptions.Select(e => e.ToString()));
	}

	protected static void Wait(float s) { Host.Wait(s); }
	protected static void Click(string name) { Assert.True(Host.Click(name), "no active button " + name); Host.Wait(Host.Frame); }
	protected static GameObject Obj(string name) { return World.SceneObjects.First(o => o.name == name); }
	protected static bool Active(string name) { return World.SceneObjects.Any(o => o.name == name && o.activeInHierarchy); }
	protected static string Txt(string name) { return World.SceneObjects.First(o => o.name == name && o.activeInHierarchy && o.GetComponent<Text>() != null).GetComponent<Text>().text; }

	/// <summary>What the stand-ins (AdManager) and scripts print while an action runs.</summary>
	protected static string Log(Action action)
	{
		System.IO.TextWriter old = Console.Out;
		System.IO.StringWriter w = new System.IO.StringWriter();
		Console.SetOut(w);
		try { action(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>A menu button, then the 0.7 s in which the menu takes no other click.</summary>
	protected static void MenuClick(string name) { Click(name); Wait(0.8f); }

	protected static void StartMenu()
	{
		Loading_RS.levelName = "Menu";
		World.LoadScene("Loading");
		Wait(1.5f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	protected static DinoController Dc { get { return DinoController.myScript; } }

	/// <summary>Puts the player's dino on the object for a frame: a fresh contact.</summary>
	protected static void Touch(GameObject obj)
	{
		Dc.transform.position = new Vector3(0, 0, -1000);
		Wait(Host.Frame);
		Dc.transform.position = obj.transform.position;
		Wait(Host.Frame);
		Dc.transform.position = new Vector3(0, 0, -1000);
	}

	/// <summary>Holds a key (or sets an axis) for a while, then lets go.</summary>
	protected static void Hold(KeyCode key, float seconds)
	{
		Input.SetKey(key, true);
		Wait(seconds);
		Input.SetKey(key, false);
		Wait(Host.Frame);
	}

	/// <summary>Enters the game as the menu does: level and dino in the prefs, the mission texts filled.</summary>
	protected static void StartGame(int level, int dino = 0)
	{
		PlayerPrefs.SetInt(MyGameprefs.Current1Level, level);
		PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, Math.Max(level, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1)));
		PlayerPrefs.SetInt(MyGameprefs.SelectedDino, dino);
		Scenes.Missions(level).CopyTo(MenuScript.TaskTextt, 0);
		World.LoadScene("Ingame_BK");
		Wait(Host.Frame);
	}
}
