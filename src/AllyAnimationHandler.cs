/*
 * Runs an allied unit's firing schedule and death animation. Start builds a timed burst of
 * shotLeft and shotRight calls chosen by _Type, each raising the matching Shoot flag. The burst
 * ends with CancelAllInvoke, which clears pending calls and builds the next burst, so the pattern
 * repeats every cycle. Update fires the Animator's Died trigger while _died is set.
 */
using UnityEngine;

public class AllyAnimationHandler : MonoBehaviour {

	public Animator _anim;
	protected InputHandler _inputHandler;
	public float _health;
	public bool _died = false;

	public GameObject Hitarea;
	public float _shotDelay;
	public int _BulletType;
	public int _Type;
	public float cooldown;

	public bool ShootLeft = false;
	public bool ShootRight = false;
	public bool ShootMiddle = false;
	
	
	// Use this for initialization
	void Start () 
	{
		this.setShots ();
		this._anim = gameObject.GetComponent<Animator>();	
		this._inputHandler =  this.gameObject.GetComponent<InputHandler>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While _died stays true, the trigger is set again on every frame.
		if (this._died)
		{
			//play the died animation!
			this._anim.SetTrigger ("Died");
		}
	}

	private void shotLeft()
	{
		// Raises the flag only; nothing in this class lowers it again.
		this.ShootLeft = true;
	}

	private void shotRight()
	{
		this.ShootRight = true;
	}

	private void CancelAllInvoke()
	{
		this.CancelInvoke();
		//after cancelling setShot to Invoke Shootright and Shootleft to true once random seconds have passed
		this.setShots();
	}

	//function to schedule the shots of the current pattern
	private void setShots()
	{
		// correction for extreme gamespeed
		float gameSpeed = GameObject.Find ("MainCamera").GetComponent<CameraController>().GameSpeed;
		// Any non-zero speed is replaced by 1, so the delays below stay in plain seconds whatever
		// the camera's GameSpeed is.
		if(gameSpeed != 0.0f)
		{
			gameSpeed = 1.0f;
		}
		
		// _shotDelay records the base delay each cycle, and every pattern below offsets its calls
		// from this same cooldown.
		this._shotDelay = cooldown;

		// Each _Type puts its CancelAllInvoke after its last shot, so the whole burst lands before
		// the reschedule. A _Type outside 1 to 8 schedules nothing, not even CancelAllInvoke, so
		// the unit never shoots.
		if (this._Type == 1)
		{
			//left right
			this.Invoke ("shotLeft", (cooldown) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.1f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.2f) / gameSpeed);
		}
		else if (this._Type == 2)
		{
			// Type 2 interleaves both sides: with cooldown 1, left shots fall at 1.1, 1.2 and 1.3,
			// right shots at 1.2, 1.3 and 1.4, and the reschedule at 1.5.
			this.Invoke ("shotLeft", (cooldown + 0.1f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.2f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.3f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.2f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.3f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.4f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.5f) / gameSpeed);
		}
		else if (this._Type == 3)
		{
			this.Invoke ("shotRight", (cooldown ) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.1f) / gameSpeed);
		}
		else if (this._Type == 4)
		{
			// Five right shots 0.1 s apart, then the reschedule 0.1 s after the last one.
			this.Invoke ("shotRight", (cooldown + 0.1f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.2f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.3f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.4f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.5f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.6f) / gameSpeed);
		}
		else if (this._Type == 5)
		{
			this.Invoke ("shotRight", (cooldown ) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.1f) / gameSpeed);
		}
		else if (this._Type == 6)
		{
			// Ten right shots 0.05 s apart, from cooldown + 0.1 to cooldown + 0.55.
			this.Invoke ("shotRight", (cooldown + 0.1f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.15f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.2f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.25f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.3f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.35f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.4f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.45f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.5f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.55f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.65f) / gameSpeed);
		}
		else if (this._Type == 7)
		{
			// Sixteen left shots from cooldown + 0.1 to cooldown + 0.9, then the reschedule at
			// cooldown + 1.0.
			this.Invoke ("shotLeft", (cooldown + 0.1f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.15f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.2f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.25f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.3f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.35f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.4f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.45f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.5f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.55f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.65f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.7f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.75f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.8f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.85f) / gameSpeed);
			this.Invoke ("shotLeft", (cooldown + 0.9f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 1.0f) / gameSpeed);
		}
		else if (this._Type == 8)
		{
			// Three right shots 0.4 s apart: with cooldown 2 they fall at 2, 2.4 and 2.8, and the
			// next cycle is built at 2.9.
			this.Invoke ("shotRight", (cooldown + 0) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.4f) / gameSpeed);
			this.Invoke ("shotRight", (cooldown + 0.8f) / gameSpeed);
			this.Invoke ("CancelAllInvoke", (cooldown + 0.9f) / gameSpeed);
		}
	}
}
