using UnityEngine;

/// <summary>
/// One of the player dino's gun points: fires the pool's bullets and hands a hit on an enemy to it.
/// </summary>
public class BulletGenrator : MonoBehaviour {

	int BulletIndex;
	RaycastHit hit;

	public void shootBullet (Transform target) {
		GameObject bullet = BulletType.mee.mlist_AllBullets [BulletIndex];
		BulletIndex = (BulletIndex + 1) % BulletType.mee.mlist_AllBullets.Count;
		bullet.transform.position = transform.position;
		bullet.transform.LookAt (target);
		bullet.GetComponent<AIBullet> ().Trans = target;
		bullet.GetComponent<AIBullet> ().canMove = true;
		bullet.SetActive (true);

		if (Physics.Raycast (transform.position, target.position - transform.position, out hit, 250f)) {
			if (hit.transform.tag.Contains ("Animal")) {
				hit.transform.GetComponentInParent<AttackDino> ().ApplyDamage (DinoController.myScript.MainDino_player.MakeDamage, true);
			} else if (hit.transform.GetComponentInParent<DroneController> () != null) {
				hit.transform.GetComponentInParent<DroneController> ().ApplyDamage ();
			}
		}
	}
}
