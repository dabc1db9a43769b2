/*
 * Passes the GameObject of each physics collision to the inherited CollionChecker.
 */
using UnityEngine;

public class DinoObjCollider : DinoCollider {
    // Use this for initialization
    void Start () {
        
    }

    void OnCollisionEnter(Collision Obj) {
        CollionChecker(Obj.gameObject);
    }
}
