using UnityEngine;

/// <summary>
/// Camera switch: the game camera goes to the player dino's next camera point and follows the dino there.
/// </summary>
public class CamScript : MonoBehaviour {

	int CamIndex;

	public void BtnClick () {
		GameObject[] points = DinoController.myScript.MainDino_player.CamPos;
		CamIndex = (CamIndex + 1) % points.Length;
		Transform cam = GameManager._instance.ObjCam.transform;
		cam.parent = points [CamIndex].transform;
		cam.localPosition = Vector3.zero;
		cam.localRotation = Quaternion.identity;
	}
}
