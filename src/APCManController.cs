/*
 * Drives an enemy that fires after random delays and shows a shrinking health bar. setShots starts
 * an Invoke loop: ActivateShot raises Shoot, then CancelAllInvoke clears pending calls and
 * schedules the next round. Update ends that loop once Health drops to zero. It also rescales the
 * green bar each frame against the HealthMax captured in Start.
 */
using System;
using UnityEngine;

public class APCManController : MonoBehaviour
{
	public String AimerName;
	public GameObject Aimer;
	public String HitareaName;
	public GameObject Hitarea;
	public int Type;
	public float ShootDist;
	public int ShootNumber;
	public int BulletType;
	public float Damage;
	public bool Shoot = false;
	public float cooldown;
	public float AnimRotation = 0.0f;
	public float LaunchX = 0.0f;
	public float LaunchY;
	public float Health;
	protected float HealthMax;
	public bool HasHealthBar = false;
	public GameObject HealthBarGreen;
	protected float HG_OrigScale;

	// Use this for initialization
	void Start () 
	{
		this.setShots ();
		this.HealthMax = this.Health;
		if( this.HasHealthBar )
		{
			//get the healthbar, suppose it is placed proper in hierarchy of the enemy objects!
			foreach( Transform child in this.transform )
			{
				if( child.name == "Enemy_H_Green" )
				{
					this.HealthBarGreen = child.gameObject;
				}
			}
			if( this.HealthBarGreen != null )
			{
				//found a healthbar, save the normal scale
				this.HG_OrigScale = this.HealthBarGreen.transform.localScale.x;
			}
			else
			{
				//ouch, no healthbar found, fix by setting hasHealthbar to false
				Debug.Log("FATAL HEALTHBAR ERROR: no healthbar found on enemy!");
				this.HasHealthBar = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Cancelling here also removes the pending CancelAllInvoke, so no new round is ever
		// scheduled.
		if( this.Health <= 0 )
		{
			//cancel shooting!
			this.CancelInvoke();
		}
		if( this.HasHealthBar )
		{
			//update the healthbar display
			float newScale = this.HG_OrigScale * (this.Health/this.HealthMax);
			if( newScale < 0 )
			{
				// Negative health would give a negative scale and flip the bar, so the bar is held
				// at a small positive width.
				newScale = 0.01f;
			}
			if( newScale > this.HG_OrigScale )
			{
				newScale = this.HG_OrigScale;
			}
			this.HealthBarGreen.transform.localScale = new Vector3( newScale, this.HealthBarGreen.transform.localScale.y, this.HealthBarGreen.transform.localScale.z );
		}
	}

	//function to set Shoot to true (starts animation)
	private void ActivateShot()
	{
		this.Shoot = true;
	}

	private void CancelAllInvoke()
	{
		this.CancelInvoke();
		//after cancelling, setShots invokes ActivateShot again once random seconds have passed
		this.setShots();
	}

	//function to schedule the next shot
	private void setShots()
	{
		float gameSpeed = GameObject.Find ("MainCamera").GetComponent<CameraController>().GameSpeed;
		gameSpeed = 1.0f; 
		// With cooldn 3.2 the shot comes at 3.2 s and the next round is set up at 3.3 s, since the
		// divisor is always 1.
		float cooldn = UnityEngine.Random.Range (1.0f, 8.0f);
		this.Invoke ("ActivateShot", (cooldn) / gameSpeed);
		this.Invoke ("CancelAllInvoke", (cooldn + 0.1f) / gameSpeed);

	}
}
