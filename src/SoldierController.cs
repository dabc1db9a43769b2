/*
 * Lowers a soldier's health. The hit that first takes it to zero or below plays Die and stops its
 * NavMeshAgent.
 */
using UnityEngine;

public class SoldierController : MonoBehaviour {

	public float Health = 100;

	public void RecieveDamage (float amount) {
		if (Health <= 0)
			return;
		Health -= amount;
		if (Health <= 0) {
			GetComponent<Animator> ().SetTrigger ("Die");
			if (GetComponent<UnityEngine.AI.NavMeshAgent> ())
				GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
		}
	}
}
