/*
 * Tracks mouse hover in Over and swaps this object's GUITexture between the hover and plain
 * textures, using the disabled pair instead while Disabled is set.
 */
using UnityEngine;

public class ButtonScripts : MonoBehaviour {

	public bool Over = false;
	/// <summary>
	/// Read only on enter and exit, so changing it mid-hover keeps the old texture until the
	/// pointer next crosses the edge.
	/// </summary>
	public bool Disabled = false;
	public Texture OverTexture;
	public Texture BasicTexture;
	public Texture DisabledOverTexture;
	public Texture DisabledBasicTexture;
	public bool CanSwitchOff;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter()
	{
		Over = true;

		if(Disabled == false)
		this.gameObject.GetComponent<GUITexture>().texture = OverTexture;

		if(Disabled == true)
		this.gameObject.GetComponent<GUITexture>().texture = DisabledOverTexture;
	}
	
	void OnMouseExit()
	{
		Over = false;

		if(Disabled == false)
		this.gameObject.GetComponent<GUITexture>().texture = BasicTexture;

		if(Disabled == true)
		this.gameObject.GetComponent<GUITexture>().texture = DisabledBasicTexture;
	}
}
