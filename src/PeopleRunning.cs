using UnityEngine;

/// <summary>
/// Walks an object forward for 30 s, then backward for 10 s, repeating at 2 units per second.
/// </summary>
public class PeopleRunning : MonoBehaviour {


public bool Is_MoveFront;
public bool Is_MoveBack;
	// Use this for initialization
	void Start () {
		Invoke("ONForward",0);
	}
	
	// Update is called once per frame
	void Update () {
		if (Is_MoveFront) {
			ForawardMove();
		}else if (Is_MoveBack) {
			BackwardMove();
		}
	}
	
	void ForawardMove()
	{
	transform.Translate(Vector3.forward * Time.deltaTime*2);
	}
	
	void BackwardMove()
	{
		transform.Translate(Vector3.forward * Time.deltaTime*2);
	}
	void ONForward()
	{
		Is_MoveFront=true;
		Is_MoveBack=false;
		Invoke("ONBack",30f);
	}
	void ONBack()
	{
		// Turns round at each back phase, e.g. 90 becomes 270, so the model faces its new
		// walking direction and walks back the way it came.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + 180, transform.localEulerAngles.z);
		Is_MoveFront=false;
		Is_MoveBack=true;
		Invoke("ONForward",10f);
	}
}
