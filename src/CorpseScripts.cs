/*
 * A Unity component that stores TYPE, three GameObject references and an AlphaStep of 0.02, while
 * its Start and Update bodies are empty.
 */
using UnityEngine;

public class CorpseScripts : MonoBehaviour 
{
    public int TYPE;

    public GameObject element1;
    public GameObject element2;
    public GameObject element3;

    private float AlphaStep = 0.02f;

	void Start ()
    {

	
	}
	
	void Update () 
    {
	
	}
}
