/*
 * Drives the level-select screen. It builds the level labels and the image list from mg_LvlObj's
 * children, gives unlocked levels the unlock sprite and scrolls toward the highest unlocked level.
 * Progress and coins are read from PlayerPrefs under MyGameprefs keys. Selecting an unlocked level
 * stores it as the current level and hands off to MenuScript, while selecting a locked one asks
 * AdManager to buy item 2. The screen also sells shields for coins and refreshes the coin and
 * shield texts on every enable and purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelectionHandler : MonoBehaviour {
	
		public static LevelSelectionHandler _instance;

		public GameObject mg_LvlObj; // this obj as the all Levels

		public List<GameObject> mlist_Levels;
	
		//This List is for Levels Text Name
		public List<Text> Text_LvlNum;
		public List<Text> Text_Rewards;

		//This List is for All Level image
		public List<Image> mlist_Lvlimg;

		//Two Sprite One for Lock and Another for Unlock
		public Sprite[] spr_LockStatus;


		public Scrollbar _ScrollBar; //Scroll Bar to Control Level Scroll View

		public Text Text_TotalCoins; // Show Total Coins


		//=========== This is for Shield Purchase ===============
		[HeaderAttribute("============ Shield Region=============")]
		public Text Text_ShieldCount;
		public int mi_ShieldCost;
		public GameObject mg_Nocash;
		public GameObject mg_Shield;

		void Awake(){
		
				_instance = this;
		}
		
		void OnEnable(){

				UpdateCoins();
				UpdateShieldCount();

		    if (AdManager.instance)
		    {
		        AdManager.instance.RunActions(AdManager.PageType.LvlSelection);
		    }


				MenuScript.myScript.Check_BtnVis ();
		}

		void UpdateCoins () {
				Text_TotalCoins.text = "" + PlayerPrefs.GetInt (MyGameprefs.Coinns);
		}
	
		void Start () {

				for (int i=0; i<mg_LvlObj.transform.childCount; i++) {
						// Each level child's first child must hold the Text. Labels count from 1,
						// so child 0 reads MISSION 1.
						Text_LvlNum.Add (mg_LvlObj.transform.GetChild (i).GetChild (0).GetComponent<Text> ());
						Text_LvlNum [i].text = "MISSION " + (i + 1);
				}

				for (int i=0; i<mg_LvlObj.transform.childCount; i++) {
						mlist_Lvlimg.Add (mg_LvlObj.transform.GetChild (i).GetComponent<Image> ());
				}
						
				Check_Locks ();

		}
	
		public void Check_Locks () {
	
				// Levels 1 to the unlocked count map to images 0 to count-1, so the list needs at
				// least that many images.
				for (int i=0; i<PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1); i++) {
						mlist_Lvlimg [i].sprite = spr_LockStatus [1];
				}

				if (PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) > 2) {
			
						// The scroll position is the unlocked count divided by 15, so 6 unlocked
						// levels give 0.4. With 2 or fewer the bar keeps its current value.
						_ScrollBar.value = PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1) / 15.0f;

				}

				Debug.Log (" Value::::" + _ScrollBar.value);
		}
	
		//============= Level Select Function ===============
		public void Select_Level (int _lvl) {
	
				// _lvl is 1-based like the unlocked count: with 3 unlocked, levels 1 to 3 load.
				if (_lvl <= PlayerPrefs.GetInt (MyGameprefs.UnLckLevels1)) {

						PlayerPrefs.SetInt (MyGameprefs.Current1Level, _lvl);

						Debug.Log ("----- Selected Lvl :::: " + PlayerPrefs.GetInt (MyGameprefs.Current1Level));						
						MenuScript.myScript.TasksinLevel (_lvl);
			
						MenuScript.myScript.CheckTheme ();
				} else {

					Debug.Log("---- Locked Level Call Inapp");
					if (AdManager.instance) {
						AdManager.instance.BuyItem(2, true);
					}
				}
		}
	
		public void UnlockAllLevels () {
		
				// 15 matches the divisor in Check_Locks, which puts the scroll bar at 1.
				PlayerPrefs.SetInt (MyGameprefs.UnLckLevels1, 15);
				Check_Locks ();

				MenuScript.myScript.Check_BtnVis ();
		}

		void UpdateShieldCount(){		
				Text_ShieldCount.text = " " + MyGameprefs._iShieldCount;	
		}
		
		public void BuyShield(){
				
				MenuScript.myScript.Sound_Button.GetComponent<AudioSource>().Play();
				
				// A cost equal to the balance is allowed and leaves 0 coins.
				if (mi_ShieldCost <= PlayerPrefs.GetInt (MyGameprefs.Coinns)) {

						int coins = PlayerPrefs.GetInt (MyGameprefs.Coinns);
						coins -= mi_ShieldCost;
						PlayerPrefs.SetInt (MyGameprefs.Coinns, coins);
						// The shield count is held on MyGameprefs. This method itself writes only
						// the coin balance to PlayerPrefs.
						MyGameprefs._iShieldCount++;

						UpdateCoins ();
						UpdateShieldCount ();			
						iTween.PunchScale (mg_Shield.gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "easetype", iTween.EaseType.spring));
				}
				
				else {
			
						Debug.Log ("---- You Dont have Cash to Buy");
						// The first tween pops the no-cash panel open over 0.2 s, and the second,
						// delayed 1 s, squeezes its x back to 0.
						iTween.ScaleTo (mg_Nocash.gameObject, iTween.Hash ("x", 1, "time", 0.2f, "easetype", iTween.EaseType.spring));
						iTween.ScaleTo (mg_Nocash.gameObject, iTween.Hash ("x", 0, "time", 0.2f, "delay", 1, "easetype", iTween.EaseType.spring));
				}
		}	
		
}
