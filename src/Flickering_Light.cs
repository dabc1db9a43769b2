/*
 * Flickers a light: each frame shifts a ten-value window of random numbers, adds a new one, and
 * sets intensity to four times their mean, which lies between 0 and 4.
 */
using UnityEngine;

public class Flickering_Light : MonoBehaviour {

  public Light light;

  float[] smoothing = new float[10];

	// Use this for initialization
	void Start () {
    for (int i = 0; i < smoothing.Length; i++)
    {
      smoothing[i] = 0;
    }
	}

  void Update()
  {
    float avg = 0;
    for (int i = 1; i < smoothing.Length; i++)
    {
      smoothing[i - 1] = smoothing[i];
      avg += smoothing[i-1];
    }
    smoothing[smoothing.Length - 1] = Random.value;
    avg += smoothing[smoothing.Length - 1];
    light.intensity = (avg / smoothing.Length)*4;
  }
}
