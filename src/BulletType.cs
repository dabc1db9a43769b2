/*
 * Fires the main player dino's weapons on a repeating timer. StartShooting and StartShootFlame set
 * a flag and restart a coroutine. That coroutine calls the matching fire method every 0.2 s or 2 s
 * until the paired Stop method clears the flag. Each volley goes through every shoot point or
 * raycast shooter on DinoController's main dino, then plays the bullet sound. Start publishes the
 * instance in mee and collects AllBullets' children into mlist_AllBullets.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BulletType : MonoBehaviour {
    public GameObject[] Bullet1;
    public GameObject[] Bullet2;
    public GameObject FireEffect;
    public GameObject ShootPoint;
    public GameObject AllBullets, AllRockets,AllBullets_Ai;
    public static BulletType mee;
    public List<GameObject> mlist_AllBullets;
	public AudioSource Sound_Bullet;
    bool CanShoot;
	bool CanFlame;

    void Start() {
        mee = this;
        // Children are appended, so the list keeps whatever it already held.
        for (int i = 0; i < AllBullets.transform.childCount; i++) {
            mlist_AllBullets.Add(AllBullets.transform.GetChild(i).gameObject);
        }

    }

    public void ShootFromDino() {

		int count = DinoController.myScript.MainDino_player.ShootPoint.Length;
		for (int i = 0; i < count; i++) {
			DinoController.myScript.MainDino_player.ShootPoint[i].shootBullet (DinoController.myScript.MainDino_player.TargetPoint.transform);
            
		}
     	
		Sound_Bullet.Play ();
    
	}

    public void StartShooting() {
        CanShoot = true;
        // Stopping first keeps repeated presses from stacking loops that would multiply the fire
        // rate.
        StopCoroutine("Shootwithloop");
        StartCoroutine("Shootwithloop");
        CnControls.SimpleJoystick.Isdraging = true;
    }

    public void StopShooting() {
        CanShoot = false;
        CnControls.SimpleJoystick.Isdraging = false;
    }

    IEnumerator Shootwithloop() {
        WaitForSeconds waitTime = new WaitForSeconds(0.2f);
        // The first volley fires at once, and the flag is rechecked only after each wait, so
        // holding for 1 s gives about five volleys.
        while (CanShoot) {
            ShootFromDino();
            yield return waitTime;
        }
    }
    public void StartShootFlame() {
        CanFlame = true;
        StopCoroutine("ShootFlamewithloop");
        StartCoroutine("ShootFlamewithloop");
        CnControls.SimpleJoystick.Isdraging = true;
    }

    public void StopShootFlame() {
        CanFlame = false;
        CnControls.SimpleJoystick.Isdraging = false;
    }

    IEnumerator ShootFlamewithloop() {
        WaitForSeconds waitTime = new WaitForSeconds(2f);
        while (CanFlame) {
            ShootFlameFromDino();
            yield return waitTime;
        }
    }

    public void ShootFlameFromDino() {
        Debug.Log("---- Sending to RaycastShoot");
        // Each RaycastShoot listed on the main dino fires once per 2 s tick.
        foreach (RaycastShoot b in DinoController.myScript.MainDino_player.scr_raycast) {
            b.Shoot_Ray();
        }
        Sound_Bullet.Play();
    }
}
