/*
 * Lowers the robot's health. The hit that first takes it to zero or below triggers the Die
 * animation, stops its NavMeshAgent and adds a kill toward the level's robot target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Robot_AI : MonoBehaviour {

	public float Health = 100;

	/// <summary>
	/// At zero health the robot dies and counts once toward the level's robot target.
	/// </summary>
	public void RecieveDamage (float amount) {
		if (Health <= 0)
			return;
		Health -= amount;
		if (Health > 0)
			return;
		GetComponent<Animator> ().SetTrigger ("Die");
		if (GetComponent<UnityEngine.AI.NavMeshAgent> ())
			GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
		DinoCollider.Count_Robots++;
		// Only kills up to the level's required robot count advance and tick the target.
		if (CityTaskScript.myScript.Count_Robots > 0 && DinoCollider.Count_Robots <= CityTaskScript.myScript.Count_Robots) {
			CityTaskScript.myScript.TargetCountDone++;
			DinoCollider.myScript.CheckDataObj (CityTaskScript.myScript.TickObj_Robots, CityTaskScript.myScript.TickObj_Robots.transform.GetChild (1).GetComponent<Text> (), DinoCollider.Count_Robots, CityTaskScript.myScript.Count_Robots, DinoCollider.myScript.RobotData);
		}
		DinoCollider.myScript.TargetCheck ();
	}
}
