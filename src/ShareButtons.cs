using UnityEngine;

/// <summary>
/// Has no behaviour: Start, Update and ButtonEventDown are all empty.
/// </summary>
public class ShareButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void ButtonEventDown (Vector3 Pos){
		}
}
