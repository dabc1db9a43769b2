using UnityEngine;

/// <summary>
/// The minimap camera hangs under its Target dino's holder.
/// </summary>
public class FollowDinoCam : MonoBehaviour {

	public GameObject Target;
}
