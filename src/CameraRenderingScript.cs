/*
 * At start, layer 17 objects are culled beyond 100 units; zero entries use the far plane.
 */
using UnityEngine;

public class CameraRenderingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float[] _camdistloc = new float[32];
		_camdistloc[17] = 100f;

		Camera.main.layerCullDistances = _camdistloc;
	}
}
