/*
 * The main camera's level state that the HUD and the shooters read: GameSpeed divides their
 * timings, SuperStatus is the special weapon's charge in percent, and CameraStartMeter is the
 * camera's y when the level starts.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public float GameSpeed = 1.0f;
	public float SuperStatus;
	public float CameraStartMeter;

	// Use this for initialization
	void Start () {
		CameraStartMeter = transform.position.y;
	}
}
