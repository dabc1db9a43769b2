/*
 * Holds animator and scroll-speed fields; its empty Start and LateUpdate change nothing at run
 * time.
 */
using UnityEngine;

public class LGT_trackMove : MonoBehaviour {


	public Animator animator;

	Renderer rend;
	float offset;

	public float scrollSpeed = 30.0f;


	// Use this for initialization
	void Start () {
		
	}

	void LateUpdate () {
	}
}
