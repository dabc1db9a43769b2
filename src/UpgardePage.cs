using UnityEngine;

/// <summary>
/// Dino page: browse the dinos, buy the shown one with coins, choose it for the game.
/// </summary>
public class UpgardePage : MonoBehaviour {

	public static UpgardePage mee;
	public int[] DinoPrices;
	int ShownDino;

	void Awake () {
		mee = this;
		// The first dino is owned from the first run.
		PlayerPrefs.SetString ("dino0", "true");
		ShownDino = PlayerPrefs.GetInt (MyGameprefs.SelectedDino);
	}

	void Start () {
		// The page opens on the chosen dino.
		MenuScript.myScript.DinoSelection (ShownDino);
	}

	public void PrevDino () {
		ShownDino = (ShownDino + MenuScript.myScript.Dinosaurs.Length - 1) % MenuScript.myScript.Dinosaurs.Length;
		MenuScript.myScript.DinoSelection (ShownDino);
	}

	public void NextDino () {
		ShownDino = (ShownDino + 1) % MenuScript.myScript.Dinosaurs.Length;
		MenuScript.myScript.DinoSelection (ShownDino);
	}

	public void checkBuy () {
		if (PlayerPrefs.GetString ("dino" + ShownDino) == "true")
			return;
		int coins = PlayerPrefs.GetInt (MyGameprefs.Coinns);
		if (coins >= DinoPrices [ShownDino]) {
			PlayerPrefs.SetInt (MyGameprefs.Coinns, coins - DinoPrices [ShownDino]);
			PlayerPrefs.SetString ("dino" + ShownDino, "true");
			Debug.Log ("---- Dino " + ShownDino + " bought");
			MenuScript.myScript.Check_BtnVis ();
		} else {
			MenuScript.myScript.Nocash_Ui.SetActive (true);
		}
	}

	public void charSelect () {
		if (PlayerPrefs.GetString ("dino" + ShownDino) == "true")
			PlayerPrefs.SetInt (MyGameprefs.SelectedDino, ShownDino);
	}
}
