using UnityEngine;

public class DinoSoundController : MonoBehaviour {
    public AudioSource barkSnd;

    /// <summary>
    /// If the bark is already playing, Play restarts it from the beginning.
    /// </summary>
    public void barkSound() {
        barkSnd.Play();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
