/*
 * Gathers twenty-four inspector-assigned mission textures into MissionTextures at scene start, in
 * numeric order, for lookup by position.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionPictures : MonoBehaviour {

	/// <summary>
	/// Serialized by Unity, so it already exists before Start; anything assigned to it in the
	/// inspector stays ahead of the added textures.
	/// </summary>
	public List<Texture> MissionTextures;

	public Texture Mission1;
	public Texture Mission2;
	public Texture Mission3;
	public Texture Mission4;
	public Texture Mission5;
	public Texture Mission6;
	public Texture Mission7;
	public Texture Mission8;
	public Texture Mission9;
	public Texture Mission10;
    public Texture Mission11;
    public Texture Mission12;
    public Texture Mission13;
    public Texture Mission14;
    public Texture Mission15;
    public Texture Mission16;
    public Texture Mission17;
    public Texture Mission18;
    public Texture Mission19;
    public Texture Mission20;
    public Texture Mission21;
    public Texture Mission22;
    public Texture Mission23;
    public Texture Mission24;
	// Use this for initialization
	void Start () {
		// The order sets the index: with an empty starting list, Mission1 lands at 0 and Mission24
		// at 23. Unassigned fields are still added as null, so the list always grows by 24 and
		// later textures keep their places.
		MissionTextures.Add(Mission1);
		MissionTextures.Add(Mission2);
		MissionTextures.Add(Mission3);
		MissionTextures.Add(Mission4);
		MissionTextures.Add(Mission5);
		MissionTextures.Add(Mission6);
		MissionTextures.Add(Mission7);
		MissionTextures.Add(Mission8);
		MissionTextures.Add(Mission9);
		MissionTextures.Add(Mission10);
        MissionTextures.Add(Mission11);
        MissionTextures.Add(Mission12);
        MissionTextures.Add(Mission13);
        MissionTextures.Add(Mission14);
        MissionTextures.Add(Mission15);
        MissionTextures.Add(Mission16);
        MissionTextures.Add(Mission17);
        MissionTextures.Add(Mission18);
        MissionTextures.Add(Mission19);
        MissionTextures.Add(Mission20);
        MissionTextures.Add(Mission21);
        MissionTextures.Add(Mission22);
        MissionTextures.Add(Mission23);
        MissionTextures.Add(Mission24);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
