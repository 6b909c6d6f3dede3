/*
 * Sets Over while the mouse is over this object's collider; Disabled is kept but not read here.
 */
using UnityEngine;

public class ButtonTextScripts : MonoBehaviour {

	public bool Over = false;
	public bool Disabled = false;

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
