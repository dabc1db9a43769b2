using UnityEngine;

public class Animcheck : MonoBehaviour {
	public Animation myanim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {
			Attack ();
		} 
	}

	private void Attack()
	{
		// Blends over 0.5 s. myanim must hold a clip named "Attack".
		myanim.CrossFade ("Attack", 0.5f);
	}
}
