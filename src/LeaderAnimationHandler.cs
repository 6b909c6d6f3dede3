/*
 * Schedules the player ship's shot pattern and plays its death animation. setShots queues shotLeft
 * and shotRight calls according to _Type, and each sets a public flag that this class never
 * clears. It then queues CancelAllInvoke, which drops all pending calls and calls setShots again.
 * So the pattern loops for as long as _Type is 1 to 8. Every delay is divided by the camera
 * controller's GameSpeed, which is read again each cycle, so speed changes apply from the next
 * cycle.
 */
using UnityEngine;

public class LeaderAnimationHandler : MonoBehaviour {
	public Animator _anim;
	protected InputHandler _inputHandler;
	public float _health;
	public bool _died = false;
	public GameObject Hitarea;
	public float _shotDelay=0;
	public int _BulletType=0; // 0 Normal, 1 Plasma
	public int _Type; // 1-8 dle poètu støel jak klesá
	public float cooldown;
	public bool ShootLeft = false;
	public bool ShootRight = false;
	public bool ShootMiddle = false;

	// Use this for initialization
	void Start () {
		// setShots uses neither _anim nor _inputHandler, and its calls only run later, so it can
		// be scheduled before they are fetched.
		setShots ();
		// pøiøazuji animacnì vodící prvky
		_anim = GetComponent<Animator>();
		// Vstupem je pro hráèe (hráñe) jeho ovládání
		_inputHandler = gameObject.GetComponent<InputHandler>();
	}
	
	// Update is called once per frame
	void Update () {
		if (_inputHandler.M1Clicked){
		}

		// The trigger is set again every frame while _died stays true.
		if (_died) {
			_anim.SetTrigger("Died");
		}
	}


	private void shotLeft(){
		ShootLeft = true;
	}

	private void shotRight(){
		ShootRight = true;
	}

	/// <summary>
	/// CancelInvoke with no argument drops every pending Invoke on this component. By this point
	/// all of the cycle's shots have already come due, so this just restarts the cycle.
	/// </summary>
	private void CancelAllInvoke(){
		CancelInvoke();
		setShots();
	}

	private void setShots(){
		float GameSpeed = GameObject.Find ("MainCamera").GetComponent<CameraController>().GameSpeed;
		// _shotDelay only mirrors cooldown and does not affect the timing below.
		_shotDelay = cooldown;
		// NIC..."T0"
		if (_Type == 1) { // T1
			Invoke("shotLeft", cooldown / GameSpeed);
			Invoke("shotRight", (cooldown+0.1f) / GameSpeed);
			Invoke("CancelAllInvoke", (cooldown+0.2f) / GameSpeed);
			} else if (_Type == 2) { // T2
				// T2 overlaps the sides: left at +0.1 to +0.3 and right at +0.2 to +0.4, then a
				// restart at +0.5.
				Invoke("shotLeft", (cooldown+0.1f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.2f)/ GameSpeed);
				Invoke("shotLeft", (cooldown+0.3f)/ GameSpeed);
				Invoke("shotRight", (cooldown+0.2f)/ GameSpeed);
				Invoke("shotRight", (cooldown+0.3f)/ GameSpeed);
				Invoke("shotRight", (cooldown+0.4f)/ GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.5f)/ GameSpeed);
			} else if (_Type == 3) { // T3
				Invoke("shotRight", cooldown / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.1f)/ GameSpeed);
			} else if (_Type == 4) { // T4
				Invoke("shotRight", (cooldown+0.1f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.2f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.3f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.4f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.5f) / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.6f) / GameSpeed);
			} else if (_Type == 5) { // T5
				Invoke("shotRight", cooldown / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.1f)/ GameSpeed);
			} else if (_Type == 6) { // T6
				// T6 sets the right flag ten times at 0.05 s steps from +0.1, and restarts 0.1 s
				// after the last shot.
				Invoke("shotRight", (cooldown+0.1f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.15f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.2f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.25f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.3f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.35f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.4f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.45f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.5f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.55f) / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.65f) / GameSpeed);
			} else if (_Type == 7) { // T7
				// T7 sets the left flag sixteen times at 0.05 s steps. The +0.6 step is skipped,
				// leaving a short gap mid-burst.
				Invoke("shotLeft", (cooldown+0.1f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.15f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.2f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.25f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.3f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.35f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.4f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.45f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.5f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.55f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.65f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.7f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.75f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.8f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.85f) / GameSpeed);
				Invoke("shotLeft", (cooldown+0.9f) / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+1.0f) / GameSpeed);
			} else if (_Type == 8) { // T8
				// T8 gives three right shots 0.4 s apart, with a restart at +0.9.
				Invoke("shotRight", cooldown / GameSpeed);
				Invoke("shotRight", (cooldown+0.4f) / GameSpeed);
				Invoke("shotRight", (cooldown+0.8f) / GameSpeed);
				Invoke("CancelAllInvoke", (cooldown+0.9f) / GameSpeed);
			}
	}
}
