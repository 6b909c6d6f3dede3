/*
 * Times an enemy's shots by Type and keeps its green health bar in step with Health. setShots
 * queues ActivateShot after cooldown / GameSpeed, and CancelAllInvoke 0.1 s after that.
 * CancelAllInvoke drops all pending calls and runs setShots again, so types 0 to 6, 9, 11 and 12
 * to 15 set Shoot once per cycle. Other types never start the loop.
 */
using UnityEngine;

public class ManController : MonoBehaviour {
	
	public GameObject Aimer;
	public GameObject Shadow;
	public GameObject Corpse;
	
	public int Fires = 0;
	
	public GameObject Firing1;
	public GameObject Firing2;
	public GameObject Firing3;
	public GameObject Firing4;
	
	public GameObject Hitarea;
	
	public int Type=0;  		
	/* TYPE 
	 * misto 0,1,2,3,4,5 (rr2) 
	 * misto 9  (ext3/4) -- 12
	 * pri sestřelu 6 (dbox) 9
	 * misto 9,10,11,12,13,14 (box) 10
	 */
	public float ShootDist;
	public int ShootNumber;
	public int BulletType=0; 		// BULLET TYPE 0 - NORMAL, 1 - PLAZMA
	public float Damage;
	public bool Shoot = false;
	public bool isMovingRight = false;
	public float cooldown;
	public float AnimRotation = 0f;
	public float LaunchX;
	public float LaunchY;
	public float Health;
	protected float HealthMax;
	public float SpeedX;
	public float SpeedY;

	public bool HasHealthBar = false;
	public GameObject HealthBarGreen;
	protected float HG_OrigScale;
	

	// Use this for initialization
	void Start () {
		// Type 9 starts out moving right.
		if (Type == 9) {
			isMovingRight = true;
		}

		setShots();

		// HealthMax is the starting Health, so the bar starts at full width and later values are
		// fractions of it.
		HealthMax = Health;

		if (HasHealthBar) {
			// Only direct children are searched, and the last child named Enemy_H_Green wins.
			foreach (Transform child in transform) {
				if (child.name == "Enemy_H_Green") {
					HealthBarGreen = child.gameObject;
				}
			}
			if (HealthBarGreen != null) {
				HG_OrigScale = HealthBarGreen.transform.localScale.x;
			} else {
				Debug.Log("FATAL HEALTHBAR ERROR: no healthbar found on enemy!");
				// Turning the bar off keeps Update from scaling a missing object.
				HasHealthBar = false;
			}
		}
	}

	
	// Update is called once per frame
	void Update () {
		// KDYŽ... nastane smrt, pøeruší se Invoke!!!

		if (Type >= 0 && Type <= 5 && Health <= 0) {
			    // Each frame the enemy's Health is at or below zero, a pending ActivateShot for
			    // these types is removed.
			    CancelInvoke("ActivateShot");
			}
		if (Type == 6 && Health <= 0){
			    CancelInvoke("ActivateShot");
		}
		if ((Type == 9 || Type == 11) && Health <= 0){
			    CancelInvoke("ActivateShot");
		}
		if (Type >= 12 && Type <= 15 && Health <= 0){
	 	    CancelInvoke("ActivateShot");
		}
		if (HasHealthBar) {
			// Example: Health 30 of 60 with an original x scale of 2 gives 1.
			float newScale = HG_OrigScale * (Health/HealthMax);;
			if (newScale < 0) {
				// Negative health shows a sliver of 0.01 rather than a negative scale.
				newScale = 0.01f;
			}
			if (newScale > HG_OrigScale) {
				// Health above the starting value never widens the bar past its original scale.
				newScale = HG_OrigScale;
			}
			HealthBarGreen.transform.localScale = new Vector3( newScale, HealthBarGreen.transform.localScale.y, HealthBarGreen.transform.localScale.z);
		}
	}


	private void ActivateShot(){
		if (Type >= 0 && Type <= 5) {
			Shoot = true;
		}
		if (Type == 6) {
			Shoot = true;
		}
		if (Type == 9){
			Shoot = true;
		}
		if (Type == 11) {
			Shoot = true;
		}
		if (Type >= 12 && Type <= 15){
			Shoot = true;
		}
	}

	/// <summary>
	/// This drops all pending calls on this component, then queues the next cycle with the current
	/// GameSpeed.
	/// </summary>
	private void CancelAllInvoke(){
		CancelInvoke();
		setShots();
	}

	private void setShots(){
		float GameSpeed = GameObject.Find ("MainCamera").GetComponent<CameraController>().GameSpeed;
		
		// NIC..."T0"
		if (Type == 4) {
			// Example: cooldown 1 at GameSpeed 2 sets Shoot at 0.5 s and restarts at 0.55 s. Type
			// 4 takes the same timing as the rest of 0 to 5.
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		} else if (Type >= 0 && Type <= 5) {
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		}
		
		if (Type == 6){ 
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		}
		
		if (Type == 11){ 
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		}
		
		if (Type == 9){ 
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		}
		
		if (Type >= 12 && Type <= 15){
			Invoke("ActivateShot", cooldown / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.1f) / GameSpeed);
		}
	}
}
