/*
 * Runs a drone enemy: once the player dino comes within mf_DisttoShoot, the drone aims both
 * cannons at a point 2 units above the dino and starts a repeating volley. Each volley reuses two
 * adjacent bullets from a shared pool and deals 5 damage to the dino directly, whether or not the
 * bullets hit. ApplyDamage removes half the player's damage per hit and shrinks the health bar.
 * When the bar reaches zero it calls ForceObj, which scores the kill, updates the city drone task,
 * scatters the debris rigidbodies and can open the next mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DroneController : MonoBehaviour {

	//This script is for "Drone" enemy
	public GameObject[] mg_Canons;
	public Transform[] mt_FirePos;
	public ParticleSystem[] FireEffect;
	public GameObject mg_Target;

	public GameObject mg_HealthObj;
	public GameObject mg_BlastEffect;

	public float mf_DisttoShoot;
	public float mf_MainHealth;
	public float mf_Health;
	float _dist;
	public bool mb_CanShoot;
	public GameObject mg_EnemyPoint;

	//This list is for Blast Obj Effect
	[HeaderAttribute(" Blast Obj")]
	public List<Rigidbody> mlist_Obj;



	public GameObject Nextmission;
	/// <summary>
	/// Index into the AI bullet pool. Before each use it is between 2 and 21, so children 1 to 21
	/// are used and the pool needs at least 22 children.
	/// </summary>
	protected int BulletCount=1;

	public int force_obj=50;




	void Start () {

		mf_Health = mf_MainHealth;

		mg_Target = DinoController.myScript.MainDino_player.gameObject;

		// Keeps the bar's local x and y and sets its local z to -0.1.
		mg_HealthObj.transform.localPosition = new Vector3 (mg_HealthObj.transform.localPosition.x,
		                                                  mg_HealthObj.transform.localPosition.y, -0.1f);
	}
	
	void Update () {
		
		if (mf_Health > 0) {
						//Calculates Distance to shoot
			_dist = Vector3.Distance (this.transform.position, DinoController.myScript.MainDino_player.gameObject.transform.position);
						
						if (_dist <= mf_DisttoShoot) {
								
								mg_Canons [0].transform.LookAt (mg_Target.transform.position + new Vector3 (0,2,0));
								mg_Canons [1].transform.LookAt (mg_Target.transform.position + new Vector3 (0, 2, 0));
								
								// mb_CanShoot latches, so only one InvokeRepeating schedule
								// starts. After a 1 s delay it fires every 0.7 s even if the
								// player moves out of range, and Shoot does nothing once health is
								// 0 or less.
								if (!mb_CanShoot) {
										
											Debug.Log("---- Shoot Now");
										
										mb_CanShoot = true;
										InvokeRepeating ("Shoot", 1, 0.7f);
										
								}
						}
		}
	
	}

	void Shoot(){

		if (mf_Health > 0) {
				if (BulletCount >= 21)
					BulletCount = 1;
				
				BulletCount++;
				//Plays two particle effects for two canons
				FireEffect [0].Play();
				FireEffect [1].Play();
				

				GameObject bullet = BulletType.mee.AllBullets_Ai.transform.GetChild (BulletCount).gameObject;
				GameObject bullet2 = BulletType.mee.AllBullets_Ai.transform.GetChild (BulletCount - 1).gameObject;
				
			
				
				bullet.transform.position = mt_FirePos [0].transform.position;
				bullet.transform.rotation = mt_FirePos [0].transform.rotation;
				
				
				bullet.GetComponent<AIBullet>().canMove = true;
				bullet.SetActive(true);
				
				bullet2.transform.position = mt_FirePos [1].transform.position;
				bullet2.transform.rotation = mt_FirePos [1].transform.rotation;
				
				bullet2.GetComponent<AIBullet>().canMove = true;
				bullet2.SetActive(true);
				
				DinoController.myScript.ApplyDamagetoDino(5);
		}

	}

	public void ApplyDamage(){

		if (mf_Health > 0) {
			// With mf_MainHealth 100 and MakeDamage 40, each hit removes 20, so the fifth hit
			// brings health to 0 and the bar's x scale to 0.
			mf_Health -= DinoController.myScript.MainDino_player.MakeDamage/2;
				} 
		else {
						Debug.Log ("---- Drone Blast");
				} 
		
		mg_HealthObj.transform.localScale = new Vector3 (mf_Health / mf_MainHealth, mg_HealthObj.transform.localScale.y, mg_HealthObj.transform.localScale.z);
		
				if (mg_HealthObj.transform.localScale.x <= 0) {
						mg_BlastEffect.SetActive (true);
						mg_HealthObj.transform.parent.gameObject.SetActive (false);
						mg_EnemyPoint.SetActive(false);
				ForceObj (force_obj, this.gameObject);
				
				}
	
	}

	//This is a function to blast Drone
	void ForceObj(int speed, GameObject obj, bool _remove = false, bool noY = false){
		
		Debug.Log("blasted "+obj.tag);

		
		
		if (obj.tag == "Drone") {
			
			
			DinoCollider.Count_Drones++;

			
			DinoCollider.myScript.ScoreInGame += 100;
			
			Text_Up.myScript.TextUpClone2(100, this.transform.position);
			
			// A kill counts toward the task only while the task asks for drones and the kill count
			// has not passed the required total.
			if(CityTaskScript.myScript.Count_Drones > 0 &&
			   DinoCollider.Count_Drones <= CityTaskScript.myScript.Count_Drones)
			{		
				PlayArea.mYScript.Sound_Blast2.Play();
				CityTaskScript.myScript.TargetCountDone++;
				DinoCollider.myScript.CheckDataObj(CityTaskScript.myScript.TickObj_Drone,  CityTaskScript.myScript.TickObj_Drone.transform.GetChild(1).GetComponent<Text>(), DinoCollider.Count_Drones, CityTaskScript.myScript.Count_Drones, DinoCollider.myScript.DronesData);
			}
			
			mg_BlastEffect.SetActive(true);
			
		}
		
		// Changing the tag away from Drone means a later hit on the dead drone reaches ForceObj
		// again but skips the scoring block above.
		obj.tag = "SecondHit";
		obj.layer = 15;
		
		if(mlist_Obj.Count>=1){
			
			for(int i=0;i<mlist_Obj.Count;i++){
				
				mlist_Obj[i].isKinematic = false;
				// Integer Random.Range excludes the max, so the force's x is -5 to 4 and its y is
				// 2 to 4, both times speed. Each angular velocity axis is -1 or 0.
				mlist_Obj[i].AddForce(new Vector3(Random.Range(-5, 5), Random.Range(2, 5), 0) * speed);
				mlist_Obj[i].angularVelocity = new Vector3(Random.Range(-1, 1), Random.Range(-1, 1), Random.Range(-1, 1));
			}
		}
		
		
		DinoCollider.myScript.TargetCheck();
		
		// When Nextmission is set, the mission is marked complete and the next step opens after
		// the target check.
		if (Nextmission != null) {
						PlayArea.IsIn_missionComplete = true;
			Nextmission.SetActive (true);
			PlayArea.mYScript.MissionCompleteIn();
		}
	}
}
