/*
 * Keeps a map icon on the line from the player toward this object, at most 50 units from the
 * player. Start detaches the icon so it moves in world space, and takes the player from
 * DinoController.myScript. LateUpdate needs Playerobj, which is set only when that script exists.
 */
using UnityEngine;

public class CheckMapobject : MonoBehaviour {
	[HideInInspector]
	public GameObject Playerobj;
	public GameObject Iconobj;
	public bool DontChecknow;
	public DinoController _playerref;
	private Vector3 playerpos;
	private Vector3 newpos;
	private Vector3 rot;
	private Vector3 Newdir;
	private Vector3 Nametextrot;
	private Vector3 currentpos;

	public GameObject mg_Smoke;

	// Use this for initialization
	void Start () {
		Iconobj.transform.position = transform.position;
		if (DinoController.myScript) {
			Playerobj = DinoController.myScript.gameObject;
			_playerref = DinoController.myScript;
		}
		Iconobj.transform.parent = null;
	}

	void LateUpdate()
	{
		currentpos = transform.position;
		currentpos.y = 0;
		playerpos = Playerobj.transform.position - currentpos;
		// Example: an object 200 units away puts the icon 50 units from the player in its
		// direction.
		newpos = Vector3.ClampMagnitude (playerpos, 50f);
		Iconobj.transform.position = Playerobj.transform.position - newpos;
		rot = Playerobj.transform.position - transform.position;
		Newdir = Quaternion.LookRotation (rot).eulerAngles;
	}

	public void DisableSmoke()
	{
		if (mg_Smoke) {
			mg_Smoke.SetActive (false);
		}
	}
}
