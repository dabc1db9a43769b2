using UnityEngine;

/// <summary>
/// Drives its object's NavMeshAgent round its points, one after another.
/// </summary>
public class NaviMeshManager : MonoBehaviour {

	public Transform[] Points;
	int PointIndex;

	void Update () {
		UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		if (Points.Length == 0 || !agent.enabled)
			return;
		if (agent.remainingDistance < 1f) {
			PointIndex = (PointIndex + 1) % Points.Length;
			agent.SetDestination (Points [PointIndex].position);
		}
	}
}
