// The host: does the player's part for the game's scripts on the engine stand-in. It builds the
// scenes, starts in Loading, runs frames of 1/30 s and reads typed commands from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public const float Frame = 1f / 30f;

	/// <summary>A fresh world with the scenes and prefabs registered, started in Loading.</summary>
	public static void Start(string prefsFile = null)
	{
		World.Reset();
		PlayerPrefs.FilePath = prefsFile;
		Scenes.Register();
		World.LoadScene("Loading");
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame); i++)
			World.Step(Frame);
	}

	/// <summary>The topmost active button of that name: the last one built, as the UI draws it last.</summary>
	public static Button Find(string name)
	{
		return World.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).LastOrDefault(b => b != null);
	}

	/// <summary>Clicks an active button by name (press for a hold button); false if there is none.</summary>
	public static bool Click(string name)
	{
		Button b = Find(name);
		if (b != null)
			b.onClick.Invoke();
		return b != null;
	}

	public static bool Release(string name)
	{
		Button b = Find(name);
		if (b != null)
			b.onRelease.Invoke();
		return b != null;
	}

	/// <summary>The scene's name, then every active Text: its object's name and text.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (GameObject o in World.SceneObjects)
			if (o.activeInHierarchy && o.GetComponent<Text>() != null)
				sb.Append(o.name + ": " + o.GetComponent<Text>().text.Replace("\n", " ") + "\n");
		return sb.ToString();
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public static bool Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		string arg = w.Length > 1 ? w[1] : "";
		KeyCode key;
		bool ok = true;
		switch (w[0])
		{
			case "quit": return false;
			case "click": case "press": ok = Click(arg); World.Step(Frame); break;
			case "release": ok = Release(arg); World.Step(Frame); break;
			case "key": case "unkey":
				ok = Enum.TryParse(arg, out key);
				if (ok)
					Input.SetKey(key, w[0] == "key");
				World.Step(Frame);
				break;
			case "axis": Input.SetAxis(string.Join(" ", w, 1, w.Length - 2), float.Parse(w[w.Length - 1], CultureInfo.InvariantCulture)); World.Step(Frame); break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0); World.Step(Frame); break;
			case "mousedown": case "mouseup": Input.SetMouseButton(int.Parse(arg), w[0] == "mousedown"); World.Step(Frame); break;
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("unknown command: " + w[0]); return true;
		}
		if (!ok)
			Console.WriteLine("no such active button or key: " + arg);
		return true;
	}

	public static void Main()
	{
		Start(Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt"));
		Wait(1);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
	}
}
