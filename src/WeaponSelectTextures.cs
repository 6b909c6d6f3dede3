/*
 * Holds the sprites and scales that the setup screen shows for each weapon, or super weapon, that
 * can be selected.
 */
using UnityEngine;

public class WeaponSelectTextures : MonoBehaviour {

	public Sprite Pic1;
	public Sprite Pic2;
	public Sprite Pic3;
	public Sprite Pic4;
	public Sprite Pic5;
	public Sprite Pic6;
	public Sprite Pic7;
	public Sprite Pic8;
	public float Pic1_scale;
	public float Pic2_scale;
	public float Pic3_scale;
	public float Pic4_scale;
	public float Pic5_scale;
	public float Pic6_scale;
	public float Pic7_scale;
	public float Pic8_scale;
}
