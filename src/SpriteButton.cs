/*
 * Holds hover state for a sprite button: Over is true between the mouse entering and leaving this
 * object's collider, and Disabled is not read here.
 */
using UnityEngine;

public class SpriteButton : MonoBehaviour
{
    public bool Over;
	public bool Disabled;

    /// <summary>
    /// Use this for initialization
    /// </summary> 
    void Start()
    {

    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// check for hovering over button
    /// </summary>
    void OnMouseEnter()
    {
        Over = true;
    }

    void OnMouseExit()
    {
        Over = false;
    }
}
