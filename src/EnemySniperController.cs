/*
 * A Unity component that sets its Shoot flag to true once per second, beginning one second after
 * Start, until Health reaches zero or below. Nothing in this class sets Shoot back to false.
 */
using UnityEngine;

public class EnemySniperController : MonoBehaviour
{
    public GameObject Hitarea;

    public int Type;

    public float ShootDist;

    public int ShootNumber;

    public int BulletType;
    public float Damage;

    public bool Shoot;
    public float Health;

    public float cooldown = 10.5f;
    





	// Use this for initialization
    void Start()
    {
        InvokeRepeating("ActivateShot",1,1);
        	
	}
	
	// Update is called once per frame
    void Update()
    {
        if (Health <= 0)
        {
            // Runs on every frame while Health is zero or below, so the cancel is called
            // repeatedly after the timer has already stopped.
            CancelInvoke("ActivateShot");
        }
	}
    private
    void ActivateShot()
    { 
        Shoot = true;
    }
}
