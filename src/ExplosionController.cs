using UnityEngine;

public class ExplosionController : MonoBehaviour 
{
    public GameObject _hitarea;

    public GameObject _animation1;
    public GameObject _animation2;
    public GameObject _animation3;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
