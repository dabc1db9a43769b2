/*
 * Spawns one enemy under this spawn point at Start, chosen by m_ObjType. Most types load a prefab
 * from Resources by a fixed name, Robot loads one of six numbered prefabs, and Animal clones a
 * random entry of DinoController's animal array. Each spawned object is placed at the spawner's
 * position and rotation and parented to it. An animal that carries an AttackDino gets this
 * spawner's gun and attack-others flags and is added to the level's animal list, which
 * GameManager.RemoveRandomAnimal later picks from.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreatEnemy : MonoBehaviour
{
		public enum e_ObjType
		{
				Soldier,
				Tanker,
				RocketLauncher,
				Drone,
				Robot,
				AttackDino,
				Animal,
		}
		public e_ObjType m_ObjType;
		private GameObject _obj;

		[HeaderAttribute("If it is Animal")]
		public bool Is_WithGuns = true;


		/// <summary>
		/// Read only for Animal spawns that carry an AttackDino, like Is_WithGuns.
		/// </summary>
		public bool _canAttackOthers;

		void Start ()
		{
				if (m_ObjType == e_ObjType.Soldier) {
			
						_obj = Instantiate (Resources.Load ("Soldier"), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.Tanker) {
			
						_obj = Instantiate (Resources.Load ("Tanker"), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.RocketLauncher) {
			
						_obj = Instantiate (Resources.Load ("Jeep Launcher"), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.Drone) {
			
						_obj = Instantiate (Resources.Load ("Drone"), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.Robot) {
						
						// Integer Random.Range excludes its upper bound, so rand is 1 to 6 and the
						// loaded name runs from Robot_1 to Robot_6.
						int rand = Random.Range (1, 7);
						Debug.Log ("---- Rand Robot :::: " + rand);
			

						_obj = Instantiate (Resources.Load ("Robot_" + rand), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.AttackDino) {
			
						_obj = Instantiate (Resources.Load ("AttackDino"), (this.transform.position), transform.rotation) as GameObject;
						_obj.transform.SetParent (this.transform);
				}

				if (m_ObjType == e_ObjType.Animal) {
			
						// Picks an index from 0 to Length-1, so mg_AllAnimals must hold at least
						// one animal.
						int rand = Random.Range (0, DinoController.myScript.mg_AllAnimals.Length);

						_obj = Instantiate (DinoController.myScript.mg_AllAnimals [rand].gameObject, (this.transform.position), transform.rotation);			
						_obj.transform.SetParent (this.transform);

						if (_obj.GetComponent<AttackDino> ()) {
				
								_obj.GetComponent<AttackDino> ().mb_WithGuns = Is_WithGuns;
								_obj.GetComponent<AttackDino> ()._isAttackOthers = _canAttackOthers;
				
								GameManager._instance.scr_LevelInfo.mlist_Animals.Add (_obj.GetComponent<AttackDino> ());
						}

				}
		}
}
