/*
 * Drives an armoured carrier enemy. Once its Health is zero or below, it sets Health to zero on
 * each passenger's APCManController every frame. Passengers seven to thirteen are handled only
 * when APCMan7 is assigned. If HasHealthBar is set, Start looks for a child named Enemy_H_Green
 * and turns the bar off if there is none. Update then scales that bar's width in proportion to the
 * remaining health.
 */
using UnityEngine;

public class APCController : MonoBehaviour {

    public GameObject APCMan1;
    public GameObject APCMan2;
    public GameObject APCMan3;
    public GameObject APCMan4;
    public GameObject APCMan5;
    public GameObject APCMan6;

    public GameObject APCMan7;
    public GameObject APCMan8;
    public GameObject APCMan9;
    public GameObject APCMan10;
    public GameObject APCMan11;
    public GameObject APCMan12;
    public GameObject APCMan13;

    public GameObject Hitarea;

    public int Type;
    public float Health;
    protected float HealthMax;
    public float SpeedX;
    public float SpeedY;

    public bool HasHealthBar = false;

    public GameObject HealthBarGreen;
    protected float HG_OrigScale;

	// Use this for initialization
	void Start () 
    {

        // The starting Health counts as the maximum, so the bar shows a share of whatever the
        // inspector set.
        HealthMax = Health;

        if (HasHealthBar == true)
        {
            foreach (Transform child in transform)
            {
                if (child.name == "Enemy_H_Green") HealthBarGreen = child.gameObject;
            }
            if (HealthBarGreen != null)
            {
                // The full-health width that Update scales down from.
                HG_OrigScale = HealthBarGreen.transform.localScale.x;
            }
            else
            {
                Debug.Log("FATAL HEALTHBAR ERROR: no healthbar found on enemy!");
                HasHealthBar = false;
            }

        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        // This check runs on every frame while the carrier is dead, so the passengers are zeroed
        // again each frame, not just once.
        if (Health <= 0)
        {
            APCMan1.GetComponent<APCManController>().Health = 0;
            APCMan2.GetComponent<APCManController>().Health = 0;
            APCMan3.GetComponent<APCManController>().Health = 0;
            APCMan4.GetComponent<APCManController>().Health = 0;
            APCMan5.GetComponent<APCManController>().Health = 0;
            APCMan6.GetComponent<APCManController>().Health = 0;
            // The whole group of seven is gated on APCMan7 alone.
            if(APCMan7 != null)
            {
                APCMan7.GetComponent<APCManController>().Health = 0;
                APCMan8.GetComponent<APCManController>().Health = 0;
                APCMan9.GetComponent<APCManController>().Health = 0;
                APCMan10.GetComponent<APCManController>().Health = 0;
                APCMan11.GetComponent<APCManController>().Health = 0;
                APCMan12.GetComponent<APCManController>().Health = 0;
                APCMan13.GetComponent<APCManController>().Health = 0;
            }
        }

        if (HasHealthBar == true)
        {
            // Example: an original width of 2 with 30 of 60 health gives 1. A negative result
            // becomes 0.01, and anything above the original width is capped at it.
            float XScale = HG_OrigScale * (Health / HealthMax);
            if (XScale < 0) XScale = 0.01f;
            if (XScale > HG_OrigScale) XScale = HG_OrigScale;
            HealthBarGreen.transform.localScale = new Vector3(XScale, HealthBarGreen.transform.localScale.y, HealthBarGreen.transform.localScale.z);
        }
	}
    void ActivateShot()
    {
    }
}
