/*
 * Gathers eight inspector-assigned ally textures into the AllyPictures list at scene start, so
 * they can be looked up by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIAllyPictues : MonoBehaviour {

	public List<Texture> AllyPictures;

	public Texture AllyPicture1;
	public Texture AllyPicture2;
	public Texture AllyPicture3;
	public Texture AllyPicture4;
	public Texture AllyPicture5;
	public Texture AllyPicture6;
	public Texture AllyPicture7;
	public Texture AllyPicture8;

	// Use this for initialization
	void Start () {
		// Appends after whatever the list already holds, so index 0 is AllyPicture1 only when the
		// list starts empty.
		AllyPictures.Add(AllyPicture1);
		AllyPictures.Add(AllyPicture2);
		AllyPictures.Add(AllyPicture3);
		AllyPictures.Add(AllyPicture4);
		AllyPictures.Add(AllyPicture5);
		AllyPictures.Add(AllyPicture6);
		AllyPictures.Add(AllyPicture7);
		AllyPictures.Add(AllyPicture8);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
