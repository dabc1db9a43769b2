// Stand-in for the hoMove path mover (outside code, not to be had here): moves its object along its
// waypoints at a speed, round and round, until Stop.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5;
	int next;
	bool stopped;

	void Update()
	{
		if (stopped || waypoints.Length == 0)
			return;
		Vector3 goal = waypoints[next].position;
		transform.LookAt(goal);
		transform.position = Vector3.MoveTowards(transform.position, goal, speed * Time.deltaTime);
		if (transform.position == goal)
			next = (next + 1) % waypoints.Length;
	}

	public void Stop() { stopped = true; }
}
