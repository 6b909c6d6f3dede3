/*
 * Holds a horizontal value, _X, which setX replaces; it has no per-frame behaviour.
 */
using UnityEngine;

public class AimCorrector : MonoBehaviour
{
	public float _X = 0.0f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void setX(float newX)
	{
		this._X = newX;
	}
}
