/*
 * Stores a bomb site's Owner and its ally, enemy and after sprites; it has no behaviour of its
 * own.
 */
using System;
using UnityEngine;

public class BombPlaceScript : MonoBehaviour
{
	public Sprite AllyBeforeTexture;
	public Sprite EnemyBeforeTexture;
	public Sprite AfterTexture;

	public String Owner;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
