using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour {

		//This list is to add all Animals, Which are initiated
		public List<AttackDino> mlist_Animals;

		public int _iLevelTargets; //Required for completion Level
		public int _iTotalAnimals; // Total animals in That Level
		public int _iTargetDoneCount; // Animals Killed
		public int _iAliveCount; // Animals Alive


	void Start () {
				
		}

	//Checks Level Complete or Level Failure
	public void Check_LC(){
				
				//If Targets count is Equal to Required Count for Level Complete
				if (_iTargetDoneCount >= _iLevelTargets) {
						
						if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay)
								return;

						Debug.Log ("---- LC");
					GameManager._instance.m_GameState = GameManager.e_GameState.LC;
					DinoCollider.Is_LeveComplete = true;
						PlayArea.mYScript.Invoke ("LevelUpPopup", 2);
				}

				//If Total animals + Alive animals is Less than the Count still required for Level complete then => Level Failure
				if ((_iTotalAnimals + _iAliveCount) < (_iLevelTargets - _iTargetDoneCount)) {
					
				if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay)
					return;

				Debug.Log ("---- LF");
				GameManager._instance.m_GameState = GameManager.e_GameState.LF;
						
				PlayArea.mYScript.Invoke ("LevelFailPopUp", 2);
				}

		}
}
