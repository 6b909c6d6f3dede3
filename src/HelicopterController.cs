/*
 * Raises two shot flags on a timer for a helicopter. From 3 s after start, Shoot is set eight
 * times 0.1 s apart, repeating every cooldown seconds, and from 9 s Shoot2 is set, repeating every
 * cooldown2 seconds. This class only ever sets the flags to true.
 */
using UnityEngine;

public class HelicopterController : MonoBehaviour {

	public int BulletType1=0;
	public int BulletType2;
	public float Damage1;
	public float Damage2;
	public bool Shoot = false;
	public bool Shoot2 = false;
	public bool isMovingRight = false;
	public float cooldown;
	public float cooldown2;
	public float SpeedX;
	public float SpeedY;
	public bool Escaping=false;


	
	// Use this for initialization
	void Start () {
		// All eight repeats share one period, so every cycle gives a burst of eight settings, 0.1
		// s apart, of the same flag.
		InvokeRepeating("ActivateShot", 3.0f, cooldown);
		InvokeRepeating("ActivateShot", 3.1f, cooldown);
		InvokeRepeating("ActivateShot", 3.2f, cooldown);
		InvokeRepeating("ActivateShot", 3.3f, cooldown);
		InvokeRepeating("ActivateShot", 3.4f, cooldown);
		InvokeRepeating("ActivateShot", 3.5f, cooldown);
		InvokeRepeating("ActivateShot", 3.6f, cooldown);
		InvokeRepeating("ActivateShot", 3.7f, cooldown);
		InvokeRepeating("ActivateShot2", 9.0f, cooldown2);
		InvokeRepeating("ActivateShot2", 9.0f, cooldown2);
	}
	
	// Update is called once per frame
	void Update () {
		

	}

	void ActivateShot(){
		Shoot = true;
	}

	void ActivateShot2(){
		Shoot2 = true;
	}
}
