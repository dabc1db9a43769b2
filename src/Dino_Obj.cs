/*
 * Holds the player dino's cameras, guns, shoot points, raycast shooters, health and speeds, and
 * publishes itself in _instance on Awake. Start resets DinoHealth from DinoMainHealth and enables
 * the guns. GunsStatus toggles the guns and the shooting controls together. When the flamer is
 * owned, it also reveals the flamer and its button. Set_ShieldPower shows the shield and sets the
 * controller's shield flag; both are cleared after 7 seconds.
 */
using UnityEngine;

public class Dino_Obj : MonoBehaviour {
    public GameObject[] CamPos;
    public GameObject[] MyCannon;
    public BulletGenrator[] ShootPoint;
    public GameObject TargetPoint;
    public RaycastShoot[] scr_raycast;
    public float DinoMainHealth = 100;
	public float MakeDamage = 10;
	public static Dino_Obj _instance;
    [HideInInspector]
    public float DinoHealth = 100;

    [Header("================== Guns Region ===================")]
    public GameObject[] mg_Guns;
    public GameObject mg_Flammer;
    public GameObject mg_ShieldEffect;
    public float mf_WalkSpeed = 10;
    public float mf_RunAnimSpeed = 1f;

    void Awake() {
        _instance = this;
    }

    // Use this for initialization
    void Start () {
        // The serialized DinoHealth value is overwritten here.
        DinoHealth = DinoMainHealth;
        GunsStatus(true);
	}

    /// <summary>
    /// With no argument this disables; disabling never hides the flamer.
    /// </summary>
    public void GunsStatus(bool enable = false) {
        foreach(GameObject G in mg_Guns) { G.SetActive(enable); }
        PlayArea.mYScript.Check_ShootingControls(enable);
        if (enable)
            if (MyGameprefs._iFlamerOwned == 1)
                Set_Flammer();
    }

    public void Set_Flammer() {
        mg_Flammer.SetActive(true);
        PlayArea.mYScript.mg_BtnFlammer.SetActive(true);
    }

    public void Set_ShieldPower() {
        mg_ShieldEffect.SetActive(true);
        DinoController.myScript.Is_InShieldPower = true;
        // The shield lasts 7 s from the latest call; an earlier pending disable is dropped.
        CancelInvoke("DisableShieldPower");
        Invoke("DisableShieldPower", 7);
    }
    /// <summary>
    /// Invoked by name, so renaming it silently stops the shield from ending.
    /// </summary>
    void DisableShieldPower() {
        mg_ShieldEffect.SetActive(false);
        DinoController.myScript.Is_InShieldPower = false;
    }
}
