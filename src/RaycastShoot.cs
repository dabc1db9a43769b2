/*
 * Aims a gun at the player dino's TargetPoint every frame. Each Shoot_Ray call plays the muzzle
 * effect and casts one 250-unit ray forward. A hit whose tag contains Animal deals 50 damage to
 * the AttackDino found in the hit object's parents. Stop_Ray only stops the effect.
 */
using UnityEngine;

public class RaycastShoot : MonoBehaviour {

    public ParticleSystem FireeEffect;
    RaycastHit hit = new RaycastHit();
    Ray _ray = new Ray();



    // Use this for initialization
    void Start () {
        

	}
	
	// Update is called once per frame
	void Update () {


        Debug.DrawRay(transform.position, transform.forward * 250f, Color.cyan);


        this.transform.LookAt(DinoController.myScript.MainDino_player.TargetPoint.transform);

    }

    public void Shoot_Ray()
    {
        Debug.Log("--- Shooting Ray");
        FireeEffect.Play();
        Debug.DrawRay(transform.position, transform.forward * 250f, Color.red);

        if (Physics.Raycast(transform.position, transform.forward, out hit, 250f) && hit.transform.tag.Contains("Animal"))
        {
            hit.transform.GetComponentInParent<AttackDino>().ApplyDamage(50f, true);
        }
    }

    public void Stop_Ray()
    {
        FireeEffect.Stop();
    }
}
