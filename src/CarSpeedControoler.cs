/*
 * Gives the attached Animator a random playback speed each time ChangeSpeed is called.
 */
using System;
using UnityEngine;

public class CarSpeedControoler : MonoBehaviour {
    // Use this for initialization
    void Start() {

    }

    public void ChangeSpeed() {
        // The float overload of Random.Range returns a value between 0.5 and 1.5.
        GetComponent<Animator>().speed = UnityEngine.Random.Range(0.5f, 1.5f);
    }
}
