/*
 * Sets Over to true while the mouse is over this object's collider, and back to false when it
 * leaves.
 */
using UnityEngine;

public class BasicButtonScript : MonoBehaviour {

	public bool Over = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter()
	{
		Over = true;
	}
	
	void OnMouseExit()
	{
		Over = false;
	}
}
