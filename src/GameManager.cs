/*
 * Holds the global game state and the camera shake, reached through the static _instance that
 * Awake sets. While the game is in GamePlay, RemoveRandomAnimal destroys one random animal from
 * the level list, lowers the animal total, refreshes the target status and schedules itself again.
 * The R key triggers it by hand.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
		public static GameManager _instance;

		public GameObject ObjCam;
		public e_GameState m_GameState;

		public enum e_GameState
		{
				GamePlay,
				Pause,
				LC,
				LF
		}
		public LevelInfo scr_LevelInfo;

		void Awake ()
		{
				_instance = this;
		}

		void Start ()
		{
				m_GameState = e_GameState.GamePlay;
		}

		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.R)) {
						RemoveRandomAnimal ();
				}
		}

		public void RemoveRandomAnimal ()
		{
				// Returning here skips the reschedule below, so the timed chain stops once the
				// state leaves GamePlay and resumes only if something calls this again.
				if (m_GameState != e_GameState.GamePlay)
						return;

				// rand is 0 to Count-1, so the list must not be empty.
				int rand = Random.Range (0, scr_LevelInfo.mlist_Animals.Count);
				Debug.Log ("---- Rnd Animal to Remove :::: " + rand);

				GameObject obj = scr_LevelInfo.mlist_Animals [rand].gameObject;
				obj.GetComponent<AttackDino> ().mg_EnemyPoint.SetActive (false);

				if (scr_LevelInfo._iTotalAnimals > 0) {
			
						scr_LevelInfo.mlist_Animals.Remove (scr_LevelInfo.mlist_Animals [rand]);

						Destroy (obj.gameObject);

						scr_LevelInfo._iTotalAnimals--;
						PlayArea.mYScript.UpdateTargetStatus ();
				}
		
				// One chain only: an R key or a second start replaces the pending call.
				CancelInvoke ("RemoveRandomAnimal");
				// Integer Random.Range gives a delay of 35 to 39 s.
				Invoke ("RemoveRandomAnimal", Random.Range (35, 40));
		
				PlayArea.mYScript.Show_RemoveAnimalEffect ();

		}

		public void ShakeCam ()
		{
				DinoController.myScript.MyCameraa.GetComponent<Animator> ().Play (0);
		}
}
