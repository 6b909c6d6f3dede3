/*
 * Samples mouse, touch and keyboard state once per frame into public flags for other components,
 * such as LeaderAnimationHandler, to read. M1Clicked and M1Released are true only in the frame the
 * press began or ended. Key flags stay true while held, and Escape quits the application.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour {
	public bool M1Clicked=false; 
	public bool M1Pressed=false;
	public bool M1Released=false;
	public bool WKeyDown=false;
	public bool SKeyDown=false;
	public bool AKeyDown=false;
	public bool DKeyDown=false;
	public bool SpaceKeyDown=false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// MOUSE/TOUCH INPUT

		if(Input.GetMouseButtonDown(0)){
			M1Clicked=true;
		}else{
			M1Clicked=false;
		}
		if(Input.GetMouseButtonUp(0)){
			M1Released=true;
		}else{
			M1Released=false;
		}


		// Touch results overwrite the mouse results. Each touch also overwrites the one before it,
		// so with several touches the last one in the list decides both flags.
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began){
				M1Clicked=true;
			}else{
				M1Clicked=false;
			}
			if(touch.phase == TouchPhase.Ended){
				M1Released=true;
			}else{
				M1Released=false;
			}
		}


		// KEYBOARD INPUT
		if(Input.GetKey("space")){
			SpaceKeyDown=true;
		}else{
			SpaceKeyDown=false;
		}
		if(Input.GetKey("w")){
			WKeyDown=true;
		}else{
			WKeyDown=false;
		}
		if(Input.GetKey("s")){
			SKeyDown=true;
		}else{
			SKeyDown=false;
		}
		if(Input.GetKey("a")){
			AKeyDown=true;
		}else{
			AKeyDown=false;
		}
		if(Input.GetKey("d")){
			DKeyDown=true;
		}else{
			DKeyDown=false;
		}
		if(Input.GetKey("escape")){
			Application.Quit();
		}else{
		}
	}
}
