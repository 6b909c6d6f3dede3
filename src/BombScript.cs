/*
 * Holds a bomb's Owner and the TargetZone object it refers to; it has no behaviour.
 */
using System;
using UnityEngine;

public class BombScript : MonoBehaviour {
	public GameObject TargetZone;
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
