/*
 * Rotates its object every frame; x and y are degrees per frame, while only z is scaled by
 * deltaTime.
 */
using UnityEngine;

public class rotator : MonoBehaviour
{
	public float xx;
	public float yy;
	public float zz;
	
	void Update()
	{
		transform.Rotate(xx, yy, zz * Time.deltaTime);
	}
}
