/*
 * Carries a bullet's damage, type, rotation, travel counters, and its source, target and shadow
 * objects. Start only resets _ishitalready, and nothing runs per frame.
 */
using UnityEngine;

public class BulletHandler : MonoBehaviour
{
	public Sprite _redTexture;
	public float _rotation;
	public float _damage;
	public int _type;
	public int _travel = 0;
	public int _maxtravel;
	public GameObject _source;
	public GameObject _target;
	public Vector3 _explosionsite = new Vector3(0,0,0);
	public bool _ishitalready = false;
	public bool _activated = false;
	public GameObject _shadow;
	
	void Start()
	{
		this._ishitalready = false;
	}

	void Update()
	{
		
	}
}
