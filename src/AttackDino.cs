/*
 * Drives an enemy dinosaur that hunts the player dinosaur. Update runs only while the game has
 * started and is in GamePlay. Within _fDisttoRespond it chases the player, starts repeated
 * shooting if it has guns, and stops to attack once it gets close. Out of range it wanders to
 * random NavMesh points through GotoPos. Shoot fires paired bullets from a shared pool.
 * ApplyDamage lowers health and scales the health bar, and on death updates the level counters and
 * removes the dinosaur.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AttackDino : MonoBehaviour 
{

	public enum e_AnimState
	{
		Idle,
		Walk,
        Run,
        Attack,
		Died
	}


	/// <summary>
	/// Update chases only for AttackPlayerDino; with any other value the dinosaur does nothing
	/// while in range.
	/// </summary>
	public enum e_DinoBehavior
	{
		AttackPlayerDino,
		AttackOthers,
	}

	public e_AnimState m_AnimState;
	public e_DinoBehavior m_DinoBehavior;

	public Animator m_Animator;
	public Transform mt_AttackPos;
	public float mf_WalkSpeed;
	public float mf_RunSpeed;
	public float mf_MainHealth;
	public float mf_Health;
	public GameObject mg_HealthObj;
	public GameObject mg_EnemyPoint;
	public UnityEngine.AI.NavMeshAgent m_Agent;
	/// <summary>
	/// Update chases when the player dinosaur is at or within this world distance, and wanders when
	/// it is farther.
	/// </summary>
	public float _fDisttoRespond;
	public bool mb_WithGuns;
	public GameObject[] mg_Guns;
	public GameObject mg_SmokeEffect;

	public bool _isAttackOthers;
	public GameObject _gTargetAnimal;

	Vector3 _relativepos;
	float _dist;
	/// <summary>
	/// Set on the first frame within 40 units of the path end, so the stop and the Attack trigger
	/// happen once per arrival; it is cleared when the path grows again or the player leaves range.
	/// </summary>
	bool _isReached;

	/// <summary>
	/// Pool child index: Shoot resets it to 1 once it reaches 21, then adds 1, so it runs 2..21 and
	/// each shot uses children k and k-1. The pool therefore needs at least 22 children.
	/// </summary>
	protected int BulletCount = 1;
	bool _isIdle;
	/// <summary>
	/// Set before ShootwithDelay so the repeating shot schedule is started once, not on every
	/// frame; nothing in this class clears it.
	/// </summary>
	public bool mb_CanShoot;

	/// <summary>
	/// Shoot plays entries 0 and 1, and places bullets at mt_FirePos entries 0 and 1, so both
	/// arrays need at least two entries.
	/// </summary>
	public ParticleSystem[] FireEffect;

	public Transform[] mt_FirePos;

	public int force_obj = 50;

	// Use this for initialization
	void Start ()
	{
		m_AnimState = e_AnimState.Idle;
		mf_Health = mf_MainHealth;
		m_Animator = GetComponent<Animator> ();
		m_Agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		// Guns are shown or hidden to match mb_WithGuns; null slots are skipped.
		if (mb_WithGuns) 
		{
			for(int i = 0; i < mg_Guns.Length; i++)
			{
				if (mg_Guns [i] != null) 
				{
					mg_Guns [i].SetActive (true);
				}
			}
		} 
		else
		{
			for(int i = 0; i < mg_Guns.Length; i++)
			{
				if (mg_Guns [i] != null) 
				{
					mg_Guns [i].SetActive (false);
				}
			}
		}
		mg_EnemyPoint.transform.localScale = new Vector3 (10f, 10f, 10f);
	}

	public void Check_NearestAnimal()
	{
	}

	/// <summary>
	/// Shows the enemy marker; ApplyDamage hides it again on death.
	/// </summary>
	public void Set_EnemyPoit()
	{
		mg_EnemyPoint.SetActive (true);
	}

	/// <summary>
	/// Compares squared distances, which gives the same order as true distances without a square
	/// root. An empty array returns null, and on a tie the first element is kept.
	/// </summary>
	GameObject GetClosestEnemy(GameObject[] enemies)
	{
		GameObject tMin = null;
		float minDist = Mathf.Infinity;
		Vector3 currentPos = transform.position;

		foreach (GameObject t in enemies)
		{
			Vector3 diff = t.transform.position - currentPos;
			float dist = diff.sqrMagnitude;
			if (dist < minDist)
			{
				minDist = dist;
				tMin = t;
			}
		}
		return tMin;
	}
            
	/// <summary>
	/// When _isAttackOthers has a target, it sets the agent toward the target and retriggers Walk
	/// on every call. The first time the target is within 200 units, it starts the repeating shots.
	/// </summary>
	void UpdateAA()
	{
		if (!PlayArea.mYScript.Is_GameStarted) {
			return;
		}

		if (_isAttackOthers) 
		{
			if (_gTargetAnimal != null) 
			{
				m_Agent.destination = _gTargetAnimal.transform.position;
				m_AnimState = e_AnimState.Walk;
				m_Animator.SetTrigger ("Walk");
				float _fdis = Vector3.Distance (transform.position, _gTargetAnimal.transform.position);

					if (_fdis < 200f && !mb_CanShoot) 
					{
						Debug.Log ("----- Shoot Start");
						mb_CanShoot = true;
						ShootwithDelay ();
					} 
					else 
					{
					}
			} 
		} 
		else 
		{
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (PlayArea.mYScript.Is_GameStarted) 
		{
			// This dinosaur acts only while the game state is GamePlay.
			if(GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay)
			{
				return;
			}
			// Measured every frame; it decides between chasing and wandering below.
			float _fdist = Vector3.Distance (transform.position, DinoController.myScript.MainDino_player.gameObject.transform.position);
			// A disabled agent, as after death, makes the dinosaur skip all movement.
			if (m_Agent.enabled) 
			{
				if (_fdist <= _fDisttoRespond)  
				{
					if (m_DinoBehavior == e_DinoBehavior.AttackPlayerDino) 
					{
						m_Agent.destination = DinoController.myScript.MainDino_player.gameObject.transform.position;
						if (mb_WithGuns && !mb_CanShoot) 
						{
							mb_CanShoot = true;
							ShootwithDelay ();
						}

						// The 40-unit zone measures the agent's path, not the straight-line
						// distance that was compared with _fDisttoRespond.
						if (m_Agent.remainingDistance <= 40f) 
						{
							
							_relativepos = DinoController.myScript.MainDino_player.gameObject.transform.position - transform.position;
							Quaternion rot = Quaternion.LookRotation (_relativepos);

							// Turns gradually toward the player: at 60 fps the factor is about
							// 2/60, so roughly 3% of the remaining angle each frame.
							transform.rotation = Quaternion.Lerp (transform.rotation, rot, 2f * Time.deltaTime);

							if (!_isReached) 
							{
								m_Agent.Stop ();
								m_Agent.speed = 0f;
								_isReached = true;

								if (mb_WithGuns) 
								{
									Debug.Log ("Idle Shoot");

									m_AnimState = e_AnimState.Attack;
									// Rebind resets the Animator before the Attack trigger is set.
									m_Animator.Rebind ();
									m_Animator.SetTrigger ("Attack");

								}
								else
								{
									m_AnimState = e_AnimState.Attack;
									m_Animator.Rebind ();
									m_Animator.SetTrigger ("Attack");
								}
							}
						} 
						else
						{
							// Back outside the stop zone it runs again, retriggering Run every
							// frame.
							_isReached = false;
							m_Agent.Resume ();
							m_Agent.speed = mf_RunSpeed;
							m_AnimState = e_AnimState.Run;
							m_Animator.SetTrigger ("Run");
						}
					}
				} 
				else 
				{
					// Leaving range undoes the stop at arrival and ends that path, so the wander
					// below takes over.
					if (_isReached) 
					{
						_isReached = false;
						m_Agent.Resume ();
						m_Agent.SetDestination (transform.position);
					}
					// Queued on every out-of-range frame. GotoPos acts only once the current path
					// is nearly done, so the extra calls change nothing.
					Invoke("GotoPos", 0.5f);
				}
		}
		}
	}

	/// <summary>
	/// With under 1 unit of path left, it picks a random point within 100 units, snaps it to the
	/// NavMesh within 100 units using area mask 1, and walks there at speed 8.
	/// </summary>
	void GotoPos()
	{
		UnityEngine.AI.NavMeshHit navHit;
		if (m_Agent.remainingDistance < 1f) 
		{
			m_AnimState = e_AnimState.Walk;
			m_Animator.SetTrigger ("Walk");
			m_Agent.speed = 8f;

			Vector3 ranPos = Random.insideUnitSphere * 100f;
			ranPos += transform.position;

			UnityEngine.AI.NavMesh.SamplePosition(ranPos, out navHit, 100f, 1);
			Vector3 normalPos = navHit.position;

			m_Agent.SetDestination(normalPos);
		}
	}


	/// <summary>
	/// The first Shoot comes after 1 s, then every 3 s. Outside GamePlay nothing is scheduled.
	/// </summary>
	void ShootwithDelay()
	{
		if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay) 
		{
			return;
		}
		InvokeRepeating ("Shoot", 1f, 3f);
	}
   /// <summary>
   /// Outside GamePlay a tick does nothing, but the repeating schedule keeps running.
   /// </summary>
   void  Shoot()
	{
		if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay) 
		{
			return;
		}

		// Faces the whole body toward the player, then aims each fire point.
		transform.LookAt (DinoController.myScript.MainDino_player.transform);

		Debug.Log ("---- Shooting");

		if (mf_Health > 0f)
		{
			for (int i = 0; i < mt_FirePos.Length; i++) 
			{
				mt_FirePos [i].transform.LookAt (DinoController.myScript.MainDino_player.transform);
			}

			// Wrap example: at 21 it becomes 1 and then 2, so the next shot uses children 2 and 1.
			if (BulletCount >= 21) 
			{
				BulletCount = 1;
			}

			BulletCount++;
			FireEffect [0].Play ();
			FireEffect [1].Play ();

			GameObject GC_Bullet = BulletType.mee.AllBullets_Ai.transform.GetChild (BulletCount).gameObject;
			GameObject GC_Bullet2 = BulletType.mee.AllBullets_Ai.transform.GetChild (BulletCount - 1).gameObject;
			GC_Bullet.transform.position = (mt_FirePos [0].transform.position);
			GC_Bullet.transform.rotation = (mt_FirePos [0].transform.rotation);
			GC_Bullet.GetComponent<AIBullet> ().canMove = true;
			GC_Bullet.SetActive (true);

			GC_Bullet2.transform.position = (mt_FirePos [1].transform.position);
			GC_Bullet2.transform.rotation = (mt_FirePos [1].transform.rotation);
			GC_Bullet2.GetComponent<AIBullet> ().canMove = true;
			GC_Bullet2.SetActive (true);

			// Each volley damages the player dinosaur by 2 through this call, whatever the bullets
			// hit.
			DinoController.myScript.ApplyDamagetoDino (2f);
		}
	}

	/// <summary>
	/// Does nothing while the shield is up, after the mission is complete or after the level has
	/// failed. Otherwise it removes 1 health and sets the UI fill to health over main health.
	/// </summary>
	public void DamgetoPlayer()
	{
		if (DinoController.myScript.Is_InShieldPower) 
		{
			return;
		}

		if (!PlayArea.IsIn_missionComplete && !GameTimerHandler.myScript.Is_LevelFail) 
		{
			PlayArea.mYScript.Call_BloodEffect ();
			//get damaged
			DinoController.myScript.MainDino_player.DinoHealth--;
			DinoController.myScript.HealthObj_ui.fillAmount = DinoController.myScript.MainDino_player.DinoHealth / DinoController.myScript.MainDino_player.DinoMainHealth;
			//check the health is 0 or not
			if (DinoController.myScript.HealthObj_ui.fillAmount <= 0) 
			{
				// Only a transition out of GamePlay raises level fail, so it fires once.
				if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay) 
				{
					return;
				}
				Debug.Log ("---- LF");
				GameManager._instance.m_GameState = GameManager.e_GameState.LF;
				PlayArea.mYScript.Invoke ("LevelFailPopUp", 1f);
			}
		}
	}

	/// <summary>
	/// Incoming damage is halved: with health 5, a hit of 20 gives -5. The bar's x scale becomes
	/// -0.05, so health is set to 0 and the Died branch runs. Later hits find Died already set and
	/// repeat nothing.
	/// </summary>
	public void ApplyDamage(float _val, bool player = false)
	{
		if (mf_Health > 0) 
		{
			mf_Health -= (_val / 2);
		}

		mg_HealthObj.transform.localScale = new Vector3 (mf_Health / mf_MainHealth, mg_HealthObj.transform.localScale.y, mg_HealthObj.transform.localScale.z);

		if (mg_HealthObj.transform.localScale.x <= 0)
		{
			mf_Health = 0f;

			if (m_AnimState != e_AnimState.Died) 
			{
				m_AnimState = e_AnimState.Died;
				Debug.Log ("---- Dead");
				m_Agent.enabled = false;
				mg_HealthObj.transform.parent.gameObject.SetActive (false);
				mg_EnemyPoint.SetActive (false);

				if (player) 
				{
					// A kill by the player counts toward the target, and lowers the alive count,
					// only while targets remain.
					if (GameManager._instance.scr_LevelInfo._iTargetDoneCount < GameManager._instance.scr_LevelInfo._iLevelTargets) 
					{
						GameManager._instance.scr_LevelInfo._iTargetDoneCount++;
						GameManager._instance.scr_LevelInfo._iAliveCount -= 1;
						PlayArea.mYScript.UpdateTargetStatus ();
					}
				} 
				else 
				{
					Debug.Log ("---- Killed by Other Animal");
					GameManager._instance.scr_LevelInfo._iAliveCount -= 1;
					PlayArea.mYScript.UpdateTargetStatus ();
				}


				m_Animator.Rebind ();
				m_Animator.SetTrigger ("Die");
				Invoke ("SmokeEffect", 2f);
				// Removed from the level's list at once; smoke appears after 2 s and the object is
				// destroyed after 7 s.
				GameManager._instance.scr_LevelInfo.mlist_Animals.Remove (this);
				Destroy (gameObject, 7f);
			}
		}
	}

	void SmokeEffect()
	{
		mg_SmokeEffect.SetActive (true);
	}

		void ForceObj(int speed, GameObject obj, bool _remove = false, bool noY = false)
		{
		}
}
