/*
 * Keeps an animal's state: its animation state, the Animator and NavMeshAgent found on the same
 * object at Start, and health that starts full. Update is empty, so nothing here moves or changes
 * it.
 */
using UnityEngine;

public class AnimalBehavior : MonoBehaviour {

	public enum e_AnimState
	{
		Idle,
		Walk,
		Run,
		Attack,
		Died
	}

	public e_AnimState m_AnimState;

	public Animator m_Animator;
	public UnityEngine.AI.NavMeshAgent m_Agent;
	public float mf_MainHealth;
	public float mf_CurrentHealth;
	public GameObject mg_HealthObj;
	public GameObject mg_EnemyPoint;
	public bool mb_WithGuns;
	// Use this for initialization
	void Start () 
	{
		m_Animator = GetComponent<Animator> ();
		m_Agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		mf_CurrentHealth = mf_MainHealth;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
