/*
 * Holds four inspector-assigned super weapon textures; none of this class's own code uses them.
 */
using UnityEngine;

public class SuperWeaponIcon : MonoBehaviour {

	public Texture SuperTexture1;
	public Texture SuperTexture2;
	public Texture SuperTexture3;
	public Texture SuperTexture4;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
