/*
 * Sizes the heads-up display to the current screen every frame and turns a joystick drag into the
 * PlayerMoveX and PlayerMoveY values. Each element has a reference size, the fields ending in O,
 * for a 1024×576 screen. SetComponentCoordinates scales those sizes by the width and height ratios
 * and writes them into named GUITexture and GUIText objects. It also sizes the special-weapon
 * shadow from the camera controller's SuperStatus and moves the joystick knob. JoyDragged and
 * JoyDraggedAt are only read here, so whatever sets them drives the joystick, while PlayerMoveX
 * and PlayerMoveY are only written here. SetMeterSign then raises the distance marker in
 * proportion to TraveledMeters.
 */
using UnityEngine;

public class GuiSetCoordinates : MonoBehaviour {

	// GUI ČÍSLA ZÁKLADH KOMPONENTŮ (určujíce pozici [položku zde měřenou]
	public float LeaderPicW;
	/// <summary>
	/// Each field ending in O is a size in pixels at 1024×576. SetComponentCoordinates overwrites
	/// the matching unsuffixed field from it every frame, so only the O values are worth editing in
	/// the Inspector.
	/// </summary>
	public float LeaderPicWO=80.0f; // O ~ Original~
	public float LeaderPicH;
	public float LeaderPicHO=80.0f; // O ~ Original~
	public float LeaderHealthW;
	public float LeaderHealthWO=50.0f; // O ~ Original~
	public float LeaderHealthH;
	public float LeaderHealthHO=7.0f; // O ~ Original~
	public float AllyPicW;
	public float AllyPicWO=50.0f; // O ~ Original~
	public float AllyPicH;
	public float AllyPicHO=50.0f; // O ~ Original~
	public float AllyHealthW;
	public float AllyHealthWO=5.0f; // O ~ Original~
	public float AllyHealthH;
	public float AllyHealthHO=6.0f; // O ~ Original~
	public float MetersBackW;
	public float MetersBackWO=26.0f; // O ~ Original~
	public float MetersBackH;
	public float MetersBackHO=372.0f; // O ~ Original~
	public float MetersSignW;
	public float MetersSignWO=34.0f; // O ~ Original~
	public float MetersSignH;
	public float MetersSignHO=40.0f; // O ~ Original~
	/// <summary>
	/// This class only reads TraveledMeters, in SetMeterSign. Some other component must update it
	/// for the marker to move.
	/// </summary>
	public float TraveledMeters = 0.0f;
	public float CoinBackW;
	public float CoinBackWO=156.5f; // O ~ Original~
	public float CoinBackH;
	public float CoinBackHO=52.25f; // O ~ Original~
	public float CoinFontSize;
	/// <summary>
	/// Font sizes scale with the screen width ratio only. They are truncated to an int when
	/// applied.
	/// </summary>
	public float CoinFontSizeO=23.0f;
	public float SuperW;
	public float SuperWO=80.0f; // O ~ Original~SuperLogo
	public float SuperH;
	public float SuperHO=80.0f; // O ~ Original~SuperLogo
	public float SuperShadowW;
	public float SuperShadowWO=82.0f;
	public float SuperShadowH;
	public float SuperShadowHO=82.0f;
	public float MuteBW;
	public float MuteBWO=40.0f;
	public float MuteBH;
	public float MuteBHO=40.0f;
	public float PauseBW;
	public float PauseBWO=40.0f;
	public float PauseBH;
	public float PauseBHO=40.0f;
	public float MissionW;
	public float MissionWO=40.0f;
	public float MissionH;
	public float MissionHO=40.0f;
	public float MissionFontSize;
	public float MissionFontSizeO=16.0f;
	public float JoyPlateW;
	public float JoyPlateWO=150.0f;
	public float JoyPlateH;
	public float JoyPlateHO=150.0f;
	public float JoystickW;
	public float JoystickWO=70.0f;
	public float JoystickH;
	public float JoystickHO=70.0f;

	// KOMPONENTY WIDGETU RESPEKTIVE JOYSTICKU
	public float JoyMoveMax=0.05f;
	/// <summary>
	/// JoyDraggedAt is the world point where the drag began. JoyDraggedAtMeter is the camera's
	/// travelled distance at that moment. Together they are the reference that the current pointer
	/// position is measured against.
	/// </summary>
	public Vector3 JoyDraggedAt;
	public float JoyDraggedAtMeter;
	/// <summary>
	/// While JoyDragged is false, the knob is snapped to JoyPosition each frame and both move
	/// values are forced to zero.
	/// </summary>
	public bool JoyDragged=false;
	/// <summary>
	/// JoyPosition is the knob's rest position and the centre that the drag offsets are added to.
	/// </summary>
	public Vector3 JoyPosition;
	/// <summary>
	/// PlayerMoveX and PlayerMoveY are the movement output. They are zero at rest and stay within
	/// about ±0.125 on x and ±0.135 on y because of the bounds checks below.
	/// </summary>
	public float PlayerMoveX;
	public float PlayerMoveY;


	// Use this for initialization
	void Start () {
		// ZÁKLADNÍ NASTAVENÍ
		SetComponentCoordinates();
		// The mission-completed texts start hidden. SetComponentCoordinates has already run, so
		// these objects must exist even while invisible.
		GameObject.Find("MissionCompletedText").gameObject.renderer.enabled = false;
		GameObject.Find("MissionCompletedText2").gameObject.renderer.enabled = false;
		GameObject.Find("MissionCompletedText3").gameObject.renderer.enabled = false;
		GameObject.Find("MissionCompletedText4").gameObject.renderer.enabled = false;

		// vzhledem k posunu s 12 se musí do widgetu pro joystick posunout i jeho bod modulu pro snažší práci s pohybem špiony!
		Vector3 JoyModificator = new Vector3( 0.055f, 0.07f, 0.0f);
		// With JoyDragged false, the SetComponentCoordinates call above has just moved
		// GUI_Joystick to JoyPosition's serialized value, with z raised by one. So this reads that
		// placement, not the scene's, and adds the offset to it.
		JoyPosition = GameObject.Find("GUI_Joystick").transform.position + JoyModificator;
		// Zeroed so a drag that starts before anything sets it measures camera travel from the
		// start meter.
		JoyDraggedAtMeter=0.0f;

		// rozpozná hned po nastartování levelu pozici joysticku (neúčinkuje na listu!)
		GameObject.Find("GUI_Joystick").transform.position = JoyPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// ZÁKLADNÍ NASTAVENÍ
		SetComponentCoordinates();
		// Layout runs every frame, so resolution or orientation changes take effect on the next
		// frame. The meter sign is placed after the layout step.
		SetMeterSign();
	}

	void SetComponentCoordinates(){
		// Example: on a 2048×1152 screen both ratios are 2, so LeaderPicW becomes 160. On 800×600,
		// W is 0.78125 and H is about 1.04, so square images stretch taller than wide.
		float screenProportionW =  Screen.width / 1024.0f;
		float screenProportionH =  Screen.height / 576.0f;

		LeaderPicW = LeaderPicWO * screenProportionW;
		LeaderPicH = LeaderPicHO * screenProportionH;
		LeaderHealthW = LeaderHealthWO * screenProportionW;
		LeaderHealthH = LeaderHealthHO * screenProportionH;
		AllyPicW = AllyPicWO * screenProportionW;
		AllyPicH = AllyPicHO * screenProportionH;
		AllyHealthW = AllyHealthWO * screenProportionW;
		AllyHealthH = AllyHealthHO * screenProportionH;
		MetersBackW = MetersBackWO * screenProportionW ;
		MetersBackH = MetersBackHO * screenProportionH;
		MetersSignW = MetersSignWO * screenProportionW ;
		MetersSignH = MetersSignHO * screenProportionH;
		CoinBackW = CoinBackWO * screenProportionW ;
		CoinBackH = CoinBackHO * screenProportionH;
		CoinFontSize = CoinFontSizeO * screenProportionW;
		SuperW = SuperWO * screenProportionW ;
		SuperH = SuperHO * screenProportionH;
		SuperShadowW = SuperShadowWO * screenProportionW ;
		SuperShadowH = SuperShadowHO * screenProportionH;
		MuteBW = MuteBWO * screenProportionW ;
		MuteBH = MuteBHO * screenProportionH;
		PauseBW = PauseBWO * screenProportionW ;
		PauseBH = PauseBHO * screenProportionH;
		MissionW = MissionWO * screenProportionW ;
		MissionH = MissionHO * screenProportionH;
		MissionFontSize = MissionFontSizeO * screenProportionW;
		JoyPlateW = JoyPlateWO * screenProportionW ;
		JoyPlateH = JoyPlateHO * screenProportionH;
		JoystickW = JoystickWO * screenProportionW ;
		JoystickH = JoystickHO * screenProportionH;

		// PŘIŘAZENÍ K OBJEKTŮM

		// Vstup pro widgety
		GameObject LeaderPicObj = GameObject.Find ("LeaderPicture");
		// Every object is looked up by name on every call. Each must be active in the scene,
		// because GameObject.Find returns null otherwise and the property access below then
		// throws.
		GameObject LeaderHealthObj= GameObject.Find ("LeaderHealthBar");
		GameObject AllyHealthObj1Img= GameObject.Find ("AllyHealthBar1_picture");
		GameObject AllyHealthObj1= GameObject.Find ("AllyHealthBar1");
		GameObject AllyHealthObj2Img= GameObject.Find ("AllyHealthBar2_picture");
		GameObject AllyHealthObj2= GameObject.Find ("AllyHealthBar2");
		GameObject AllyHealthObj3Img= GameObject.Find ("AllyHealthBar3_picture");
		GameObject AllyHealthObj3= GameObject.Find ("AllyHealthBar3");		
		GameObject AllyHealthObj4Img= GameObject.Find ("AllyHealthBar4_picture");
		GameObject AllyHealthObj4= GameObject.Find ("AllyHealthBar4");		
		GameObject AllyHealthObj5Img= GameObject.Find ("AllyHealthBar5_picture");
		GameObject AllyHealthObj5= GameObject.Find ("AllyHealthBar5");		
		GameObject AllyHealthObj6Img= GameObject.Find ("AllyHealthBar6_picture");
		GameObject AllyHealthObj6= GameObject.Find ("AllyHealthBar6");		
		GameObject AllyHealthObj7Img= GameObject.Find ("AllyHealthBar7_picture");
		GameObject AllyHealthObj7= GameObject.Find ("AllyHealthBar7");		
		GameObject AllyHealthObj8Img= GameObject.Find ("AllyHealthBar8_picture");
		GameObject AllyHealthObj8= GameObject.Find ("AllyHealthBar8");
		GameObject MetersBackObj= GameObject.Find ("GUI_MetersBack");
		GameObject MetersSignObj= GameObject.Find ("GUI_MetersSign");
		GameObject CoinBackObj= GameObject.Find ("GUI_CoinsBack");
		GameObject CoinObj= GameObject.Find ("GUI_Coins");
		GameObject SuperObj= GameObject.Find ("GUI_SuperWeapon");
		GameObject SuperObjShadow= GameObject.Find ("GUI_SuperWeapon_Shadow");
		GameObject MuteObj= GameObject.Find ("GUI_MuteBTN");
		GameObject PauseObj= GameObject.Find ("GUI_PauseBTN");
		GameObject MissionIcon1Obj= GameObject.Find ("MissionIcon1");
		GameObject MissionIcon2Obj= GameObject.Find ("MissionIcon2");
		GameObject MissionIcon3Obj= GameObject.Find ("MissionIcon3");
		GameObject MissionText1Obj = GameObject.Find ("MissionText1");
		GameObject MissionText2Obj = GameObject.Find ("MissionText2");
		GameObject MissionText3Obj = GameObject.Find ("MissionText3");
		GameObject JoyPlateObj = GameObject.Find ("GUI_JoyPlate");
		GameObject JoystickObj = GameObject.Find ("GUI_Joystick");


		// Simple
		AllyHealthObj1Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		// Each inset keeps a zero offset and sets only the scaled size in pixels. Where an element
		// sits comes from its transform's screen position.
		AllyHealthObj2Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj3Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj4Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj5Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj6Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj7Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj8Img.guiTexture.pixelInset = new Rect (0f, 0f, AllyPicW, AllyPicH);
		AllyHealthObj1.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj2.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj3.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj4.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj5.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj6.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj7.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		AllyHealthObj8.guiTexture.pixelInset = new Rect (0f, 0f, AllyHealthW, AllyHealthH);
		LeaderPicObj.guiTexture.pixelInset = new Rect (0f, 0f, LeaderPicW, LeaderPicH);
		LeaderHealthObj.guiTexture.pixelInset = new Rect (0f, 0f, LeaderHealthW, LeaderHealthH);
		MetersBackObj.guiTexture.pixelInset = new Rect (0f, 0f, MetersBackW, MetersBackH);
		MetersSignObj.guiTexture.pixelInset = new Rect (0f, 0f, MetersSignW, MetersSignH);
		CoinBackObj.guiTexture.pixelInset = new Rect (0f, 0f, CoinBackW, CoinBackH);
		// The cast truncates: on an 800-wide screen, 23 × 0.78125 = 17.97 gives a font size of 17.
		CoinObj.guiText.fontSize=(int)CoinFontSize;
		SuperObj.guiTexture.pixelInset = new Rect (0f, 0f, SuperW, SuperH);
		MuteObj.guiTexture.pixelInset = new Rect (0f, 0f, MuteBW, MuteBH);
		PauseObj.guiTexture.pixelInset = new Rect (0f, 0f, PauseBW, PauseBH);
		MissionIcon1Obj.guiTexture.pixelInset = new Rect (0f, 0f, MissionW, MissionH);
		MissionIcon2Obj.guiTexture.pixelInset = new Rect (0f, 0f, MissionW, MissionH);
		MissionIcon3Obj.guiTexture.pixelInset = new Rect (0f, 0f, MissionW, MissionH);
		MissionText1Obj.guiText.fontSize=(int)MissionFontSize;
		MissionText2Obj.guiText.fontSize=(int)MissionFontSize;
		MissionText3Obj.guiText.fontSize=(int)MissionFontSize;
		// The joystick plate and knob share a fixed 20×10 pixel offset that is not scaled with the
		// screen.
		JoyPlateObj.guiTexture.pixelInset = new Rect (20.0f, 10.0f, JoyPlateW, JoyPlateH);
		JoystickObj.guiTexture.pixelInset = new Rect (20.0f, 10.0f, JoystickW, JoystickH);

		// Super shadow animation
		float ShadowPrc=GameObject.Find("MainCamera").gameObject.GetComponent<CameraController>().SuperStatus;
		// SuperStatus is read as a percentage of the shadow's full height, and the inset grows
		// upward from y 0. Example: at reference size, 82 / 100 × 50 gives a 41 pixel tall shadow.
		float ShadowHCalcul= SuperShadowH/ 100 * ShadowPrc;
		SuperObjShadow.guiTexture.pixelInset = new Rect (0f, 0f, SuperShadowW, ShadowHCalcul);


		// SORTING GUI IMAGES
		GameObject MissionCompleted = GameObject.Find ("MissionCompletedText");
		GameObject MissionCompleted2 = GameObject.Find ("MissionCompletedText2");
		GameObject MissionCompleted3 = GameObject.Find ("MissionCompletedText3");
		GameObject MissionCompleted4 = GameObject.Find ("MissionCompletedText4");
		GameObject MissionMoreInfo = GameObject.Find ("MissionMoreInfo");
		// sortingLayerID takes a sorting layer's unique id, so 15 to 19 must match layers defined
		// in the project. These values and the orders are reapplied every frame.
		MissionCompleted.renderer.sortingLayerID=15;
		MissionCompleted.renderer.sortingOrder=15;
		MissionCompleted2.renderer.sortingLayerID=16;
		MissionCompleted2.renderer.sortingOrder=16;
		MissionCompleted3.renderer.sortingLayerID=17;
		MissionCompleted3.renderer.sortingOrder=17;
		MissionCompleted4.renderer.sortingLayerID=18;
		MissionCompleted4.renderer.sortingOrder=18;
		MissionMoreInfo.renderer.sortingLayerID=19;
		MissionMoreInfo.renderer.sortingOrder=19;

		// Joystick position collector!
		if (JoyDragged) {
			// The pointer is converted to world space so it can be compared with JoyDraggedAt,
			// which is also a world point.
			Vector3 MouseCurPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Vector3 CameraNow = GameObject.Find ("MainCamera").gameObject.transform.position;
			// CamMeterRange is how far the camera has moved up since CameraStartMeter.
			float CamMeterRange = CameraNow.y - GameObject.Find ("MainCamera").GetComponent<CameraController>().CameraStartMeter;
			float moveX = (MouseCurPos.x - JoyDraggedAt.x) * 0.05f;
			// The world point of the drag start drifts as the camera scrolls. Its y is shifted by
			// 0.18 per meter of camera travel since the drag began, then the difference is scaled
			// by 0.05. Example: pointer 2 units right of the start gives moveX 0.1.
			float moveY = ((MouseCurPos.y - (JoyDraggedAt.y + ((CamMeterRange - JoyDraggedAtMeter) * 0.18f))) * 0.05f);

			// The knob moves only while the new x lies strictly between 0 and 0.1. Outside that
			// range, both the knob and PlayerMoveX keep their last values instead of clamping to
			// the edge.
			if (JoyPosition.x + moveX < 0.1f && JoyPosition.x + moveX > 0f) {
				JoystickObj.transform.position = new Vector3 (JoyPosition.x + moveX, JoystickObj.transform.position.y, JoyPosition.z + 1);
				// Centring on 0.05 and scaling by 2.5: JoyPosition.x 0.055 plus moveX 0.02 gives x
				// 0.075, so PlayerMoveX is 0.0625.
				PlayerMoveX = (JoyPosition.x + moveX - (0.05f)) * 2.5f;
			}

			// The y range is 0 to 0.18, with the same keep-last-value rule as x.
			if (JoyPosition.y + moveY < 0.18f && JoyPosition.y + moveY > 0f) {
				JoystickObj.transform.position = new Vector3 (JoystickObj.transform.position.x, JoyPosition.y + moveY, JoyPosition.z + 1);
				// Centring on 0.09 and scaling by 1.5: y 0.12 gives PlayerMoveY 0.045.
				PlayerMoveY = (JoyPosition.y + moveY - (0.09f)) * 1.5f;
			}

		} else {
			// When the drag ends, the knob returns to rest, one unit in front on z as during a
			// drag, and movement stops.
			JoystickObj.transform.position = new Vector3 (JoyPosition.x, JoyPosition.y, JoyPosition.z + 1);
			PlayerMoveX = 0;
			PlayerMoveY = 0;
		}

	}




	/// <summary>
	/// Only the y of GUI_MetersSign changes. Its x and z stay where the scene put them.
	/// </summary>
	void SetMeterSign(){
		// Nastaví pozici metru
		GameObject metersgui = GameObject.Find("GUI_MetersSign" );
		// At 0 meters y is 0.1. At 345.5 meters it is 0.6, and at 691 meters it is 1.1.
		float movMeters = TraveledMeters / 691 + 0.1f;
		metersgui.transform.position = new Vector3(metersgui.transform.position.x, movMeters, metersgui.transform.position.z);
	}
}
