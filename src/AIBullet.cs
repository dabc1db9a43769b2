/*
 * Flies a pooled enemy bullet along its forward axis at speed until it has covered about range
 * units. It then zeroes the bullet, moves it to its parent's origin and deactivates it so a
 * shooter can fire it again. For 0.5 s after each enable it turns to face Trans, when that is set,
 * which gives each shot a short homing phase.
 */
using UnityEngine;

public class AIBullet : DinoCollider
{
    public float speed = 200;
    float range = 350;
    private float dist;
    public bool canMove;
    public GameObject ExploPtcl;
    public GameObject BloodParticle;
    public Transform Trans;
    public bool _islookat=false;

	// A bullet leaves DinoCollider.myScript to the player dino's collider.
	void Awake()
	{
	}



	void OnEnable()
	{
        _islookat = true;
        Invoke("DisbaleLook", 0.5f);
	}

    void DisbaleLook()
    {
        _islookat = false;
    }
	
	void Update()
	{
		if (canMove)
		{
            if (Trans != null && _islookat)
            {
                transform.LookAt(Trans);
            }

            this.GetComponent<Rigidbody>().velocity = this.transform.forward * speed;

			
			
			// Travel is counted from speed and frame time rather than measured, so with speed 200
			// and range 350 the bullet expires after about 1.75 s.
			dist += Time.deltaTime * speed;
			
			if (dist >= range)
			{
				
				canMove = false;
				resetobj();
			}
			
		}
	}
	
	void resetobj()
	{
		dist = 0;
		this.transform.localPosition = Vector3.zero;
			this.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			this.GetComponent<Rigidbody> ().isKinematic = false;
        _islookat = false;
        this.gameObject.SetActive(false);

    }
	
}
