/*
 * Runs a game's pre-level setup screen. It loads saved progress from PlayerPrefs, works out the
 * rank from XP, and each frame turns the overlap between a cursor-following "FakeMouse" object and
 * scene sprites into clicks on missions, upgrades, weapon popups, the controller choice and an
 * in-app coin shop. Start caches scene objects by name into lists that share one index per
 * mission, upgrade or rank, then builds the mission and upgrade tables; it loads preferences first
 * so that saved mission progress fills the first 24 slots. Update runs the tutorial or shop
 * handlers while their flags are set, and runs the main screen only when neither flag is set. In
 * the main screen PopupVisible and isHintActive decide which checks may react to a click. Progress
 * is shared as position-indexed strings of '0'/'1' flags (Upgrades, MissionsCompleted), and
 * SetPlayerPreferences writes everything back before a level loads and after each store purchase.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using System.Linq;
using System.Security.Cryptography;



public class SetupScreenSetup : MonoBehaviour
{
	/// <summary>
	/// Player currency, loaded from "CollectedMoney". BuyWeapon lowers it and store purchases raise
	/// it. It is also the affordability limit in CheckWeapons.
	/// </summary>
	public int Money;
	/// <summary>
	/// One-based rank. Start recomputes it from XP, overwriting the stored value, so the lowest
	/// possible value after Start is 1 because the first limit is 0. It drives MaximumAlly and the
	/// rank gate on upgrades.
	/// </summary>
	public int Rank;
	public int XP;
	public GameObject CompInfo;
	public bool GameController;

	public bool isHintActive;

	public bool Muted;
	protected InputHandler _inputHandler;


	/// <summary>
	/// One character per mission, '1' meaning completed. It is read by index, and a prerequisite
	/// number n looks at position n-1.
	/// </summary>
	public string MissionsCompleted;
	/// <summary>
	/// Comma-separated progress counts, one per mission, stored under "AllMissionProcess". It is
	/// split into MissionHintReached when loaded and written back unchanged.
	/// </summary>
	public string MissionReaches;
	
	public List<GameObject> MissionPictures;
	public List<GameObject> MissionLocks;
	public List<GameObject> MissionHitareas;
	public List<GameObject> MissionHighlights;
	public List<GameObject> MissionPipes;
	public List<string> MissionHintTitles;
	public List<string> MissionHintBodies;
	/// <summary>
	/// Progress per mission, compared with MissionHintMax at the same index. Indices 0–23 come from
	/// saved preferences. SetMissionHints appends further zeros after them, and nothing here reads
	/// those extra entries by index.
	/// </summary>
	public List<int> MissionHintReached;
	public List<int> MissionHintMax;
	/// <summary>
	/// Sets how many "ListMissions" objects Start looks up. The mission tables and save strings
	/// hold 24 entries, so this count must stay in step with them.
	/// </summary>
	public int NumOfMissions = 24;
	
	
	/// <summary>
	/// Number of mission slots. Start finds objects "Mission1_…" up to "MissionN_…", and
	/// FillSelectedMissions addresses exactly slots 0–2.
	/// </summary>
	public int SelectableMissions = 3;
	public List<GameObject> SelectedMissionDescriptions;
	public List<GameObject> SelectedMissionPictures;
	public List<GameObject> SelectedMissionTexts;
	public List<GameObject> SelectedMissionHitareas;
	/// <summary>
	/// At most one entry is true: the slot waiting for the player to pick a mission.
	/// CheckSelectableMissions sets it, SelectMission clears it, and while any entry is true
	/// CheckMissions highlights the selectable missions.
	/// </summary>
	public List<bool> SelectedMissionToSelect;

	/// <summary>
	/// One-based index of the mission that must be completed first, with 0 meaning none.
	/// MissionRequiredUpgrade uses the same scheme against Upgrades.
	/// </summary>
	public List<int> MissionRequiredMission;
	public List<int> MissionRequiredUpgrade;
	public List<int> MissionBonus;
	
	
	public GameObject CoinText;
	
	
	
	/// <summary>
	/// Twenty-five '0'/'1' flags, one per upgrade in SetUpgradeHints order. Index 0–7 are leader
	/// weapons, 8 and 9 feed the super-weapon choice, and 18–21 become the StartWithAlly flags when
	/// saved.
	/// </summary>
	public string Upgrades;
	public int NumOfUpgrades = 25;
	public List<GameObject> UpgradePictures;
	public List<GameObject> UpgradeLocks;
	public List<GameObject> UpgradePurchases;
	public List<string> UpgradeHintTitles;
	public List<string> UpgradeHintBodies;
	public List<int> UpgradePrices;
	public List<int> UpgradeRequiredRank;
	public List<int> UpgradeRequiredUpgrade;
	
	
	private bool _clickableWeaponButtons = true;
	/// <summary>
	/// Set false while a hint is open and for a few frames after it closes. It stops the same click
	/// from also opening the weapon or super-weapon popup, which CheckControls checks after the
	/// hint window in the same frame.
	/// </summary>
	public bool clickableWeaponButtons
	{
		get
		{
			return _clickableWeaponButtons;
		}
		set
		{
			_clickableWeaponButtons = value;
		}
	}
	/// <summary>
	/// True while a weapon or super-weapon popup is on screen. Update then skips mission, weapon,
	/// hint and start-button handling, and CheckControls skips the controller and popup-opening
	/// clicks.
	/// </summary>
	protected bool PopupVisible;
	
	public GameObject XPText;





	
	
	
	/// <summary>
	/// Minimum XP for each rank, aligned by index with RankNames and the Ranks/RankSlots objects.
	/// Filled in Start.
	/// </summary>
	protected List<int> RankLimits;
	protected List<string> RankNames;
	
	public List<GameObject> Ranks;
	public List<GameObject> RankScores;
	public List<GameObject> RankSlots;
	public int NumOfRanks = 10;
	
	//Alliances and Weapons
	
	
	
	public int MaximumAlly;
	public GameObject Control1;
	public GameObject Control1_shadow;
	public GameObject Control2;
	public GameObject Control2_shadow;
	
	public GameObject HintWindow;
	public GameObject HintTitle;
	public GameObject HintBody;
	public GameObject HintBody2;
	public GameObject HintPreq;
	public GameObject HintPrice;

	public GameObject SWPopupText;
	public GameObject SWPopupShadow;

	public GameObject WPopupText;
	
	public GameObject WPopupShadow;

	public GameObject BuyButton;
	public GameObject BuyButtonText;
	public GameObject CancelButton;
	public GameObject CancelButtonText;
	
	/// <summary>
	/// Mission index chosen for slot 1, with 999 meaning the slot is empty. The same holds for
	/// slots 2 and 3. Stored as "UsedMission1" to "UsedMission3".
	/// </summary>
	public int SelectedMissions1;
	public int SelectedMissions2;
	public int SelectedMissions3;
	
	
	/// <summary>
	/// One-based leader weapon number, 1–8, matching upgrade index number-1 and
	/// WeaponSelectTextures PicN. Any other value leaves the selected-weapon sprite empty when
	/// CheckControls redraws it.
	/// </summary>
	public int SelectedWeapon;
	/// <summary>
	/// One-based super-weapon choice. 1 shows Pic1. 2 is set by buying upgrade 8 or clicking SW3
	/// and shows Pic3. 3 is set by buying upgrade 9 or clicking SW2 and shows Pic2.
	/// </summary>
	public int SelectedSuperWeapon;
	public GameObject ShopButton;
	public GameObject CheapestButton;
	public GameObject MediumButton;
	public GameObject ExpensiveButton;
	
	/// <summary>
	/// Flag, 1 or 0, for starting with an extra ally. SetPlayerPreferences copies it from
	/// Upgrades[18] (and [19]–[21] for allies 2–4) before saving.
	/// </summary>
	public int StartWithAlly1;
	public int StartWithAlly2;
	public int StartWithAlly3;
	public int StartWithAlly4;
	
	protected int SelectedType; //0-MISSION, 1-UPGRADE
	protected int SelectedNumber; //index of the selected mission or upgrade
	/// <summary>
	/// Set when a hint closes. CheckButtonTimer then counts frames in triggerTimer and re-enables
	/// clickableWeaponButtons.
	/// </summary>
	private bool timeTrigger;
	private int triggerTimer;
	
	
	/// <summary>
	/// Scroll handle and the mission list it moves. Their starting positions are kept so the list
	/// offset can be derived from how far the handle has moved.
	/// </summary>
	private GameObject Scroller;
	private GameObject MissionGroup;
	private Vector3 InitScrollerPos;
	private Vector3 InitMissionGroupPos;
	
	private Vector3 ScrollerPrevPos;
	
	/// <summary>
	/// Dimming backdrop moved on screen at (2.1, -1.4) while a hint is open and off screen at
	/// (22.25, -1.37) when it closes.
	/// </summary>
	private GameObject ShadowBG;
	

	/// <summary>
	/// Index of the tutorial screen currently shown. UpdateTutorial advances it on each click.
	/// </summary>
	private int TutorialPage;
	public List<GameObject> TutorialScreens;
	 
	/// <summary>
	/// True while the coin shop is open. Update then handles only the shop, and the main screen
	/// logic stops.
	/// </summary>
	private bool BuyScreen;
	public GameObject Shop;
	
	private GameObject OKButton;

	/// <summary>
	/// Store callbacks are attached only while this component is enabled and removed in OnDisable,
	/// so a disabled or destroyed screen does not keep receiving purchase events.
	/// </summary>
	void OnEnable(){
		GoogleIABManager.purchaseSucceededEvent += storePurchaseSucceededEvent;
		GoogleIABManager.queryInventorySucceededEvent += shopQueryInventorySucceededEvent;
	}
	void OnDisable(){
		GoogleIABManager.purchaseSucceededEvent -= storePurchaseSucceededEvent;
		GoogleIABManager.queryInventorySucceededEvent -= shopQueryInventorySucceededEvent;
	}
	
	/// <summary>
	/// Sets a flag for each of the three coin packs found among the owned purchases the store
	/// reports. Nothing is granted here; money is added only in storePurchaseSucceededEvent.
	/// </summary>
	void shopQueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		if(purchases.Exists(x => x.productId == "5000dollars")){
			SmallBought = true;
		}
		if(purchases.Exists(x => x.productId == "13500dollars")){
			MediumBought = true;
		}
		if(purchases.Exists(x => x.productId == "30000dollars")){
			ExpensiveBought = true;
		}
	}

	/// <summary>
	/// Set true at construction, so the tutorial branch of Update depends on it. Start sets it back
	/// to false after setup, and UpdateTutorial sets it false when the last page is passed.
	/// </summary>
	private bool FirstTime = true; 
	// Use this for initialization
	void Start ()
	{
		// The billing library has to be initialised before the shop can call purchaseProduct or
		// consumeProduct.
		GoogleIAB.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");

		OKButton = GameObject.Find("MissionsOKButton");
		var OKText = GameObject.Find("MissionsOKText");
		
		OKText.renderer.enabled = false;

		PopupVisible = false;
		

		// 999 marks an empty mission slot. GetPlayerPreferences overwrites these values with saved
		// ones, using the same default.
		SelectedMissions1 = 999;
		SelectedMissions2 = 999;
		SelectedMissions3 = 999;
		
		// RankLimits and RankNames are parallel. Entry i is the XP needed and the title shown for
		// rank i+1.
		RankLimits = new List<int>();
		RankLimits.Add( 0 );
		RankLimits.Add( 400 );
		RankLimits.Add( 600 );
		RankLimits.Add( 1000 );
		RankLimits.Add( 1500 );
		RankLimits.Add( 2000 );
		RankLimits.Add( 2500 );
		RankLimits.Add( 3500 );
		RankLimits.Add( 4500 );
		RankLimits.Add( 6000 );
		RankNames = new List<string>();
		RankNames.Add( "Private" );
		RankNames.Add( "Corporal" );
		RankNames.Add( "Sergeant" );
		RankNames.Add( "Staff Sergeant" );
		RankNames.Add( "Sgt. First Class" );
		RankNames.Add( "Master Sergeant" );
		RankNames.Add( "First Sergeant" );
		RankNames.Add( "Sergeant Major" );
		RankNames.Add( "Command Sgt. M." );
		RankNames.Add( "Sgt.Major of Army" );

		// Side length in pixels of a square ad covering about 15% of the screen. For example,
		// 1280×720 gives 921600×0.15 = 138240, and its square root is about 371.8, so the side is
		// 371.
		this.adScale = (int) Mathf.Sqrt ((Screen.width * Screen.height)*0.15f);

		StartCoroutine (IAS.Instance.GetAdvert (MELRATEC.Enums.AdSize.Square));


		// Must run before SetMissionHints. It adds the 24 saved progress values to
		// MissionHintReached first, and SetMissionHints only appends after them.
		GetPlayerPreferences();
		
		
		_inputHandler = gameObject.GetComponent<InputHandler>();
		
		//fills up the selected missions array
		for(int i=1;i<SelectableMissions+1;i++)
		{
			// Each slot's four objects are appended, so list index i-1 holds the objects named
			// with i only when the lists start empty. A missing name adds null and fails later
			// when used.
			SelectedMissionDescriptions.Add(GameObject.Find("Mission"+i+"_description"));
			SelectedMissionPictures.Add(GameObject.Find("Mission"+i+"_picture"));
			SelectedMissionTexts.Add(GameObject.Find("Mission"+i+"_text"));
			SelectedMissionHitareas.Add(GameObject.Find("Mission"+i+"_hitarea"));
			SelectedMissionToSelect.Add(false);
		}
		
		
		
		//fills up missions array
		for(int i=1;i<NumOfMissions+1;i++)
		{
			// Mission objects are looked up by one-based names into zero-based lists, so mission i
			// in the tables matches ListMissions(i+1). Highlights start hidden until CheckMissions
			// shows the selectable ones.
			MissionPictures.Add( GameObject.Find("ListMissions"+i) );
			MissionLocks.Add( GameObject.Find("ListMissions"+i+"_lock") );
			MissionHitareas.Add( GameObject.Find("ListMission"+i+"_hitarea") );
			MissionHighlights.Add( GameObject.Find("ListMission"+i+"_highlight") );
			MissionPipes.Add( GameObject.Find("ListMissions"+i+"_completed"));
			GameObject.Find("ListMission"+i+"_highlight").renderer.enabled = false;
		}

		UpgradePurchases = new List<GameObject>();
		//fills up weapons array
		for(int i=1;i<NumOfUpgrades+1;i++)
		{
			UpgradePictures.Add( GameObject.Find("Weapon"+i) );
			UpgradeLocks.Add( GameObject.Find("Weaponlock"+i) );
			UpgradePurchases.Add(GameObject.Find("WeaponPurchased"+i));
		}
		
		// Rank boxes and empty slots are listed for all ranks. From rank 2 on, the score label is
		// drawn one sorting step above its box so the text stays visible.
		for(int i=1; i<NumOfRanks+1; i++){
			Ranks.Add(GameObject.Find("Rank"+i));
			RankSlots.Add(GameObject.Find("Rank"+i+"_slot"));
			if(i > 1)
			{
				var rank_score = GameObject.Find("Rank"+i+"_score");
				var rank_box = GameObject.Find("Rank"+i);
				rank_score.renderer.sortingLayerID = rank_box.renderer.sortingLayerID;
				rank_score.renderer.sortingOrder = rank_box.renderer.sortingOrder+1;
			}
		}
		
		//Starting Setup
		for(int i=0; i<NumOfRanks; i++){
			// Every rank whose limit is at or below XP is shown and the later ones keep an empty
			// slot. Rank and the title end at the highest reached. For example, XP 1200 passes 0,
			// 400, 600 and 1000, so Rank = 4 and the title is "Staff Sergeant".
			int RankNum = RankLimits[i]; //e.g.: 100
			int XPTrue = XP; //e.g.: 1034555
			
			var rank = Ranks[i];
			var rank_slot = RankSlots[i];
			var rank_text = GameObject.Find("Title3");
			
			if(RankNum <= XPTrue){
				rank.renderer.enabled = true;
				rank_slot.renderer.enabled = false;
				rank_text.GetComponent<TextMesh>().text = "RANK: "+RankNames[i];
				Rank = i+1;
			}else{
				rank.renderer.enabled = false;
				rank_slot.renderer.enabled = true;
			}
		}
		
		//ALLIANCE AND WEAPONS
		Control1 = GameObject.Find("Control1");
		Control1_shadow = GameObject.Find("Control1_shadow");
		
		Control2 = GameObject.Find("Control2");
		Control2_shadow = GameObject.Find("Control2_shadow");
		
		CoinText = GameObject.Find("CoinText");
		XPText = GameObject.Find("XPText");
		CompInfo = GameObject.Find("CompletenessInfo");
		
		//Hints
		HintWindow = GameObject.Find("InfoWindow");
		HintTitle = GameObject.Find("HintTitle");
		HintBody = GameObject.Find("HintBody");
		HintBody2 = GameObject.Find("HintBody2");
		HintPreq = GameObject.Find("HintPreq");
		HintPrice = GameObject.Find("HintPrice");
		
		ShopButton = GameObject.Find("ShopButton");

		BuyButton = GameObject.Find("BuyButton");
		BuyButtonText = GameObject.Find("BuyButtonText");

		CancelButton = GameObject.Find("CancelButton");
		CancelButtonText = GameObject.Find("CancelButtonText");



		// All hint text objects take the hint window's sorting layer and one order above it so
		// they draw over the window. The button labels then go two above it, over the buttons.
		int boxRootSLyID = HintWindow.renderer.sortingLayerID;
		int boxRootSOi = HintWindow.renderer.sortingOrder;

		HintTitle.renderer.sortingLayerID = boxRootSLyID;
		HintTitle.renderer.sortingOrder = boxRootSOi+1;

		HintBody.renderer.sortingLayerID = boxRootSLyID;
		HintBody.renderer.sortingOrder = boxRootSOi+1;
		
		HintBody2.renderer.sortingLayerID = boxRootSLyID;
		HintBody2.renderer.sortingOrder = boxRootSOi+1;	


		HintPreq.renderer.sortingLayerID = boxRootSLyID;
		HintPreq.renderer.sortingOrder = boxRootSOi+1;

		HintPrice.renderer.sortingLayerID = boxRootSLyID;
		HintPrice.renderer.sortingOrder = boxRootSOi+1;


		BuyButtonText.renderer.sortingOrder = boxRootSOi+2; 
		CancelButtonText.renderer.sortingOrder = boxRootSOi+2; 



		SWPopupText = GameObject.Find("SWPopupText");
		SWPopupShadow = GameObject.Find("SWPopupShadow");


		WPopupText = GameObject.Find("WPopupText");
		WPopupShadow = GameObject.Find("WPopupShadow");

		// Popup labels are placed one sorting step above their shadow backgrounds on the same
		// layer, so the text stays in front of them.
		SWPopupText.renderer.sortingLayerID = SWPopupShadow.renderer.sortingLayerID;
		SWPopupText.renderer.sortingOrder = SWPopupShadow.renderer.sortingOrder+1;

		WPopupText.renderer.sortingLayerID = WPopupShadow.renderer.sortingLayerID;
		WPopupText.renderer.sortingOrder = WPopupShadow.renderer.sortingOrder+1;


		// Builds the mission and upgrade tables. These must exist before FillSelectedMissions and
		// before the first Update indexes them.
		SetMissionHints();
		SetUpgradeHints();
		
		
		
		// The hint starts closed. FillSelectedMissions then draws the three slots from the loaded
		// selections and the tables that were just built.
		isHintActive = false;
		
		//NECESSARY PRE-UPDATE UPDATES
		FillSelectedMissions();
		
		Scroller = GameObject.Find("Scroller");
		MissionGroup = GameObject.Find("Missions");
		
		// The scroller and mission-group start positions are the reference for all later scroll
		// offsets in CheckScroller and for the visibility test in CheckMissions.
		InitScrollerPos = Scroller.transform.position;
		ScrollerPrevPos = InitScrollerPos;
		InitMissionGroupPos = MissionGroup.transform.position;
		
		ShadowBG = GameObject.Find("ShadowBG");



		//Tutorial
		foreach(GameObject screen in TutorialScreens){
			// Tutorial pages and the shop start hidden; UpdateTutorial and the shop button show
			// them later.
			screen.SetActive(false);
		}
		
		Shop.SetActive(false);
		
		// Ends the first-frame setup flag, so Update skips the tutorial branch.
		FirstTime = false;
	}




	/// <summary>
	/// Grants currency and XP for the coin pack that was bought (5000/1000, 13500/2500 or
	/// 30000/5000), saves at once so the grant survives a quit, then consumes the product so it can
	/// be bought again.
	/// </summary>
	private void storePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("HEY, GUESS WHAT, THIS WORKS");
		Debug.Log("purchaseSucceededEvent: " + purchase.productId);
		if (purchase.productId == "5000dollars") {
			Money = Money + 5000;
			XP = XP + 1000;
			SetPlayerPreferences();
			GoogleIAB.consumeProduct("5000dollars");
		}
		if (purchase.productId == "13500dollars") {
			Money = Money + 13500;
			XP = XP + 2500;
			SetPlayerPreferences();
			GoogleIAB.consumeProduct("13500dollars");
		}
		if (purchase.productId == "30000dollars") {
			Money = Money + 30000;
			XP = XP + 5000;
			SetPlayerPreferences();
			GoogleIAB.consumeProduct("30000dollars");
		}
	}


	/// <summary>
	/// Each click hides the current page and shows the next. For example, at page 12 a click makes
	/// the page 13: screen 12 is hidden, FirstTime is cleared and "Tutorial" is stored as 1, so
	/// thirteen screens are expected.
	/// </summary>
	private void UpdateTutorial()
	{

		if(_inputHandler.M1Clicked)
		{
			TutorialPage = TutorialPage + 1;
			if(TutorialPage < 13){
				TutorialScreens[TutorialPage].SetActive(true);
				TutorialScreens[TutorialPage-1].SetActive(false);
			} else {
				TutorialScreens[TutorialPage-1].SetActive(false);
				FirstTime = false;
				PlayerPrefs.SetInt("Tutorial",1);
			}
		}

	}



	/// <summary>
	/// Handles the shop while it is open. Each of the three pack buttons starts a store purchase,
	/// the ad square shows and opens the loaded advert or a fallback page, and the back button
	/// closes the shop and returns Update to the main screen.
	/// </summary>
	private void UpdateBuyScreen()
	{
		var fakeMouse = GameObject.Find("FakeMouse");
		// Bounds.Intersects is a 3D test, so the cursor object is moved to each button's depth
		// first. That turns the check into a 2D overlap on screen. The same step comes before
		// every hit test in this class.
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, CheapestButton.transform.position.z);
		if(CheapestButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			Debug.Log ("Purchase Button Clicked");
			GoogleIAB.purchaseProduct("5000dollars");
		
		}
		
		// The ad rectangle is resized every frame, and its texture is swapped in as soon as the
		// advert download has finished.
		this.Ad.pixelInset = new Rect (0.0f, 0.0f, adScale, adScale);
		if (IAS.Instance.LoadedAdTexture) {
			this.Ad.texture = IAS.Instance.LoadedAdTexture;
		}
		
		// A click on the ad opens the advert's own URL and logs an analytics event when one is
		// loaded. Otherwise it opens a fixed store page and logs that instead.
		if (_inputHandler.M1Clicked && Ad.GetComponent<BasicButtonScript> ().Over) {
			if (IAS.Instance.LoadedAdTexture) {
				Application.OpenURL (IAS.Instance.LoadedAdInfo.AdUrl);
				Analytics.gua.sendEventHit ("Internal Advertisements", "AdClicked", IAS.Instance.LoadedAdInfo.AdUrl + " - " + Application.loadedLevelName);
			} else {
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
				Analytics.gua.sendEventHit ("Internal Advertisements", "AdClicked", "https://play.google.com/store/apps/developer?id=ExampleStudio" + " - " + Application.loadedLevelName);
			}
		}
		
		
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, MediumButton.transform.position.z);
		if(MediumButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			Debug.Log ("Purchase Button Clicked");
			GoogleIAB.purchaseProduct("13500dollars");
		}
		
		
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, ExpensiveButton.transform.position.z);
		if(ExpensiveButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			Debug.Log ("Purchase Button Clicked");
			GoogleIAB.purchaseProduct("30000dollars");
		}
		
		
		// Leaving the shop clears BuyScreen, so the main-screen branch of Update runs again from
		// the next frame.
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, BackButton.transform.position.z);
		if(BackButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			Debug.Log ("Purchase Button Clicked");
			BuyScreen = false;
			Analytics.gua.sendAppScreenHit ("SetupLevel");
			Shop.SetActive(false);
		}
	}
	
	public GameObject BackButton;
	private bool SmallBought;
	private bool MediumBought;
	private bool ExpensiveBought;
	
	/// <summary>
	/// Dispatches per frame. The tutorial and shop each drive the cursor and their own handler. The
	/// main screen runs only when neither is active, and its checks run in a set order so that a
	/// click consumed by a hint or popup does not reach the controls beneath it.
	/// </summary>
	void Update ()
	{
		if( FirstTime )
		{
			ControlFakeMouse();
			UpdateTutorial ();
		}
		
		if( BuyScreen ){
			ControlFakeMouse();
			UpdateBuyScreen ();
		}
		
		// A click on a button's bounds counts only through the FakeMouse object, so every branch
		// calls ControlFakeMouse before its hit tests.
		if( !FirstTime && !BuyScreen ){
			if(_inputHandler.SpaceKeyDown)
			{
				XP = XP + 50;
				Money = Money+ 200;
			}
		
		
			// Maps rank to the largest ally count. Rank 1–2 gives 2, 3 gives 3, 4 gives 4, 5–6
			// gives 5, 7–8 gives 6, 9 gives 7 and 10 gives 8. A rank outside 1–10 leaves the
			// previous value.
			if(Rank==1 || Rank==2){
				MaximumAlly = 2;
			} else if(Rank==3){
				MaximumAlly = 3;
			} else if(Rank==4){
				MaximumAlly = 4;
			} else if(Rank==5 || Rank==6){
				MaximumAlly = 5;
			} else if(Rank==7 || Rank==8){
				MaximumAlly = 6;
			} else if(Rank==9){
				MaximumAlly = 7;
			} else if(Rank==10){
				MaximumAlly = 8;
			}
		
		
			var maxAllyText = GameObject.Find ("MaxAllyText");
			// The displayed team size counts the leader, hence +1. For example, rank 9 shows
			// "Maximum team size: 8".
			maxAllyText.GetComponent<TextMesh>().text = "Maximum team size: "+(MaximumAlly+1);
		
		
			CoinText.GetComponent<TextMesh>().text = Convert.ToString(Money);
			XPText.GetComponent<TextMesh>().text = Convert.ToString(XP);
		
		
			ControlFakeMouse();
		
			// Slot picking, mission hover, the scroller and the weapon list all run only when no
			// popup or hint is open, so clicks on the window do not reach the list behind it.
			if( !PopupVisible && !isHintActive ){
				CheckSelectableMissions();
			}
			if( !PopupVisible && !isHintActive ){
				CheckMissions();
				CheckScroller();
			}
			
			if( !PopupVisible && !isHintActive ){
				CheckWeapons();
			}
					
			// The hint window must keep running while it is open so that Buy and Cancel work. It
			// is skipped only while a popup covers it.
			if( !PopupVisible ){
				ControlHintWindow();
			}
			
			
			if( !PopupVisible && !isHintActive ){
				CheckButtons();
			}
			// Controller choice and weapon popups always run. They carry their own PopupVisible
			// and clickableWeaponButtons checks, and they redraw the weapon sprites every frame.
			CheckControls();
			CheckButtonTimer();
		}
		
	}
	
	/// <summary>
	/// After a hint closes, this counts five frames and re-enables the weapon buttons on the sixth
	/// call. The click that closed the hint therefore cannot also open a weapon popup.
	/// </summary>
	private void CheckButtonTimer(){
		if(timeTrigger){
			if(triggerTimer < 5){
				triggerTimer = triggerTimer + 1;
			} else {
				timeTrigger = false;
				triggerTimer = 0;
				clickableWeaponButtons = true;
			}
		}
	}
	
	/// <summary>
	/// Saves all progress, then loads a random level. Random.Range with int bounds excludes the
	/// maximum, so the name is Level01, Level02 or Level03.
	/// </summary>
	private void CheckButtons(){
		GameObject fakeMouse = GameObject.Find("FakeMouse");
		var startButton = GameObject.Find("UpgradesStartButton");
			
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, startButton.transform.position.z);
		if(startButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			SetPlayerPreferences();
			
			int ChoosedLevel = UnityEngine.Random.Range(1,4);
			Application.LoadLevel("Level0"+ChoosedLevel);
		}
	}


	/// <summary>
	/// Opens the shop when its button is clicked. While the cursor overlaps the scroll handle, the
	/// handle follows the cursor's y within fixed limits and the mission list moves with it.
	/// </summary>
	private void CheckScroller()
	{
		GameObject fakeMouse = GameObject.Find("FakeMouse");

		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, ShopButton.transform.position.z);
		if(ShopButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			Debug.Log("CAYK");
			Analytics.gua.sendAppScreenHit("Shop Screen");
			Shop.SetActive(true);
			BuyScreen = true;
		}
		
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, Scroller.transform.position.z);
		if(Scroller.renderer.bounds.Intersects(fakeMouse.renderer.bounds))
		{
			Scroller.transform.position = new Vector3(Scroller.transform.position.x, fakeMouse.transform.position.y, Scroller.transform.position.z);
			// The handle cannot go above its starting height or below -3.039836, which limits how
			// far the list can scroll.
			if(Scroller.transform.position.y > InitScrollerPos.y)
			{
				Scroller.transform.position = InitScrollerPos;
			}
			
			if(Scroller.transform.position.y < -3.039836f)
			{
				Scroller.transform.position = new Vector3(Scroller.transform.position.x, -3.039836f, Scroller.transform.position.z);
			}
			
			// The list moves 1.5 units up for every unit the handle moves down. For example, a
			// handle 2 units below its start lifts the mission group 3 units above its start.
			MissionGroup.transform.position = new Vector3(InitMissionGroupPos.x, InitMissionGroupPos.y - (Scroller.transform.position.y - InitScrollerPos.y)*1.5f, InitMissionGroupPos.z);
		}
	}

	/// <summary>
	/// Reads all saved progress. Absent keys fall back to defaults: 0 for the numbers, 25 and 24
	/// '0' characters for the upgrade and completion flags, and 24 comma-joined zeros for mission
	/// progress.
	/// </summary>
	private void GetPlayerPreferences()
	{
		Muted = Convert.ToBoolean(PlayerPrefs.GetInt("Muted"));


		//Controller preferences
		int ControllerPrefs = PlayerPrefs.GetInt("Controller");
		
		if(ControllerPrefs == 1){
			GameController = true;
		} else {
			GameController = false;
		}
		
		Money = PlayerPrefs.GetInt("CollectedMoney");
		Rank = PlayerPrefs.GetInt("ReachedRank");
		XP = PlayerPrefs.GetInt("CollectedXP");
		
		Upgrades = PlayerPrefs.GetString("AllUpgrades", new String('0', 25));
		MissionsCompleted = PlayerPrefs.GetString("AllCompleted", new String('0', 24));
		MissionReaches = PlayerPrefs.GetString("AllMissionProcess", String.Join(",", Enumerable.Repeat("0", 24).ToArray()));

		// Splits the progress string once per mission. A saved string with fewer than 24 entries,
		// or one holding a non-number, throws here.
		for(int i=0; i<24; i++){
			MissionHintReached.Add(int.Parse(MissionReaches.Split(',')[i]));
		}
		

		SelectedWeapon = PlayerPrefs.GetInt("UsedWeapon");
		SelectedSuperWeapon = PlayerPrefs.GetInt("UsedSuper");

		// 999 is the empty-slot default, the same value Start uses, so a player with no saved
		// choice gets three empty slots.
		SelectedMissions1 = PlayerPrefs.GetInt("UsedMission1", 999);
		SelectedMissions2 = PlayerPrefs.GetInt("UsedMission2", 999);
		SelectedMissions3 = PlayerPrefs.GetInt("UsedMission3", 999);

		StartWithAlly1 = PlayerPrefs.GetInt("StartAlly1");
		StartWithAlly2 = PlayerPrefs.GetInt("StartAlly2");
		StartWithAlly3 = PlayerPrefs.GetInt("StartAlly3");
		StartWithAlly4 = PlayerPrefs.GetInt("StartAlly4");
		
	}
	
	/// <summary>
	/// Writes the whole state to PlayerPrefs. The four start-ally flags are derived from upgrades
	/// 18–21 at save time instead of being kept in sync as they change.
	/// </summary>
	private void SetPlayerPreferences()
	{
		int ControllerPrefs = 0;
		
		
		if(GameController){
			ControllerPrefs = 1;
		}
		
		PlayerPrefs.SetInt("Controller", ControllerPrefs);
		PlayerPrefs.SetInt("CollectedMoney", Money);
		PlayerPrefs.SetInt("ReachedRank", Rank);
		PlayerPrefs.SetInt("CollectedXP", XP);
		
		PlayerPrefs.SetString("AllUpgrades", Upgrades);
		PlayerPrefs.SetString("AllCompleted", MissionsCompleted);
		PlayerPrefs.SetString("AllMissionProcess", MissionReaches);
		
		PlayerPrefs.SetInt("UsedWeapon", SelectedWeapon);
		PlayerPrefs.SetInt("UsedSuper", SelectedSuperWeapon);
		
		PlayerPrefs.SetInt("UsedMission1", SelectedMissions1);
		PlayerPrefs.SetInt("UsedMission2", SelectedMissions2);
		PlayerPrefs.SetInt("UsedMission3", SelectedMissions3);
		
		// Upgrades 18–21 (Loyal SMG guys, riflemen, pyroman, rocket man) become StartAlly1–4. For
		// example, Upgrades "…1010…" at those positions stores 1, 0, 1, 0.
		if(Upgrades[18] == '1'){
			StartWithAlly1 = 1;
		} else {
			StartWithAlly1 = 0;
		}
		if(Upgrades[19] == '1'){
			StartWithAlly2 = 1;
		} else {
			StartWithAlly2 = 0;
		}
		if(Upgrades[20] == '1'){
			StartWithAlly3 = 1;
		} else {
			StartWithAlly3 = 0;
		}
		if(Upgrades[21] == '1'){
			StartWithAlly4 = 1;
		} else {
			StartWithAlly4 = 0;
		}
		
		PlayerPrefs.SetInt("StartAlly1", StartWithAlly1);
		PlayerPrefs.SetInt("StartAlly2", StartWithAlly2);
		PlayerPrefs.SetInt("StartAlly3", StartWithAlly3);
		PlayerPrefs.SetInt("StartAlly4", StartWithAlly4);
	}
	
	/// <summary>
	/// Popups are shown and hidden by moving them between fixed on-screen and off-screen positions,
	/// keeping their depth. PopupVisible tracks which state they are in.
	/// </summary>
	private void OpenWeaponSelect(){
		var popup = GameObject.Find("SelectWeaponPopup");
		popup.transform.position = new Vector3( 2.1f, -1.4f, popup.transform.position.z);
		
		PopupVisible = true;
	}
	
	private void OpenSuperSelect(){
		var popup = GameObject.Find("SelectSuperPopup");
		popup.transform.position = new Vector3( -22.1f, -10.0f, popup.transform.position.z);
		
		PopupVisible = true;
	}
	
	private void CloseWeaponSelect(){
		var popup = GameObject.Find("SelectWeaponPopup");
		popup.transform.position = new Vector3( 30.25f, -1.37f, popup.transform.position.z);
		
		PopupVisible = false;
	}
	
	private void CloseSuperSelect(){
		var popup = GameObject.Find("SelectSuperPopup");
		popup.transform.position = new Vector3( 22.25f, -1.37f, popup.transform.position.z);
		
		PopupVisible = false;
	}
	
	private void TutorialMode(){
		GameObject fakeMouse = GameObject.Find("FakeMouse");
	}
	
	
	
	/// <summary>
	/// Handles the controller toggle, redraws the weapon and super-weapon choices from the current
	/// selection, and opens or closes the selection popups. It runs every frame on the main screen,
	/// so anything else writes to the selected-weapon sprites is overwritten here.
	/// </summary>
	private void CheckControls(){
		GameObject fakeMouse = GameObject.Find("FakeMouse");
		
		if(!PopupVisible){
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, Control1.transform.position.z);
			if(Control1.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
			{
				GameController = true;
			}

			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, Control2.transform.position.z);
			if(Control2.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
			{
				GameController = false;
			}
		}
		
		
		//Weapons switcheroo:
		
		GameObject SelectedWeaponImg = GameObject.Find("SelectedWeapon");
		GameObject SelectedSuperImg = GameObject.Find("SelectedSuper");
		
		GameObject SelW1 = GameObject.Find("W1");
		GameObject SelW2 = GameObject.Find("W2");
		GameObject SelW3 = GameObject.Find("W3");
		GameObject SelW4 = GameObject.Find("W4");
		GameObject SelW5 = GameObject.Find("W5");
		GameObject SelW6 = GameObject.Find("W6");
		GameObject SelW7 = GameObject.Find("W7");
		GameObject SelW8 = GameObject.Find("W8");
		
		GameObject SelSW1 = GameObject.Find("SW1");
		GameObject SelSW2 = GameObject.Find("SW2");
		GameObject SelSW3 = GameObject.Find("SW3");
		
		// Owned weapons are drawn at alpha 1 and unowned ones at 0.5. The click handlers below
		// accept only alpha 1, so this alpha also decides whether a weapon can be chosen.
		if(Upgrades[0] == '1'){
			SelW1.GetComponent<SpriteRenderer>().color = new Color(SelW1.GetComponent<SpriteRenderer>().color.r, SelW1.GetComponent<SpriteRenderer>().color.g, SelW1.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW1.GetComponent<SpriteRenderer>().color = new Color(SelW1.GetComponent<SpriteRenderer>().color.r, SelW1.GetComponent<SpriteRenderer>().color.g, SelW1.GetComponent<SpriteRenderer>().color.b, 0.5f);
			
		}
		if(Upgrades[1] == '1'){
			SelW2.GetComponent<SpriteRenderer>().color = new Color(SelW2.GetComponent<SpriteRenderer>().color.r, SelW2.GetComponent<SpriteRenderer>().color.g, SelW2.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW2.GetComponent<SpriteRenderer>().color = new Color(SelW2.GetComponent<SpriteRenderer>().color.r, SelW2.GetComponent<SpriteRenderer>().color.g, SelW2.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[2] == '1'){ //shotgun
			SelW3.GetComponent<SpriteRenderer>().color = new Color(SelW3.GetComponent<SpriteRenderer>().color.r, SelW3.GetComponent<SpriteRenderer>().color.g, SelW3.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW3.GetComponent<SpriteRenderer>().color = new Color(SelW3.GetComponent<SpriteRenderer>().color.r, SelW3.GetComponent<SpriteRenderer>().color.g, SelW3.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[3] == '1'){ //assault rifle
			SelW4.GetComponent<SpriteRenderer>().color = new Color(SelW4.GetComponent<SpriteRenderer>().color.r, SelW4.GetComponent<SpriteRenderer>().color.g, SelW4.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW4.GetComponent<SpriteRenderer>().color = new Color(SelW4.GetComponent<SpriteRenderer>().color.r, SelW4.GetComponent<SpriteRenderer>().color.g, SelW4.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[4] == '1'){ //rocket launcher
			SelW5.GetComponent<SpriteRenderer>().color = new Color(SelW5.GetComponent<SpriteRenderer>().color.r, SelW5.GetComponent<SpriteRenderer>().color.g, SelW5.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW5.GetComponent<SpriteRenderer>().color = new Color(SelW5.GetComponent<SpriteRenderer>().color.r, SelW5.GetComponent<SpriteRenderer>().color.g, SelW5.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[5] == '1'){ //flamethrower
			SelW6.GetComponent<SpriteRenderer>().color = new Color(SelW6.GetComponent<SpriteRenderer>().color.r, SelW6.GetComponent<SpriteRenderer>().color.g, SelW6.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW6.GetComponent<SpriteRenderer>().color = new Color(SelW6.GetComponent<SpriteRenderer>().color.r, SelW6.GetComponent<SpriteRenderer>().color.g, SelW6.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[6] == '1'){ //minigun
			SelW7.GetComponent<SpriteRenderer>().color = new Color(SelW7.GetComponent<SpriteRenderer>().color.r, SelW7.GetComponent<SpriteRenderer>().color.g, SelW7.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW7.GetComponent<SpriteRenderer>().color = new Color(SelW7.GetComponent<SpriteRenderer>().color.r, SelW7.GetComponent<SpriteRenderer>().color.g, SelW7.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		if(Upgrades[7] == '1'){ //missile launchet
			SelW8.GetComponent<SpriteRenderer>().color = new Color(SelW8.GetComponent<SpriteRenderer>().color.r, SelW8.GetComponent<SpriteRenderer>().color.g, SelW8.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelW8.GetComponent<SpriteRenderer>().color = new Color(SelW8.GetComponent<SpriteRenderer>().color.r, SelW8.GetComponent<SpriteRenderer>().color.g, SelW8.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		
		
		// Super-weapon icon SW2 follows upgrade 9 and SW3 follows upgrade 8. SW1's alpha is never
		// set here, so it keeps whatever color its sprite already has.
		if(Upgrades[9] == '1'){
			SelSW2.GetComponent<SpriteRenderer>().color = new Color(SelSW2.GetComponent<SpriteRenderer>().color.r, SelSW2.GetComponent<SpriteRenderer>().color.g, SelSW2.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelSW2.GetComponent<SpriteRenderer>().color = new Color(SelSW2.GetComponent<SpriteRenderer>().color.r, SelSW2.GetComponent<SpriteRenderer>().color.g, SelSW2.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		
		if(Upgrades[8] == '1'){
			SelSW3.GetComponent<SpriteRenderer>().color = new Color(SelSW3.GetComponent<SpriteRenderer>().color.r, SelSW3.GetComponent<SpriteRenderer>().color.g, SelSW3.GetComponent<SpriteRenderer>().color.b, 1f);
		} else {
			SelSW3.GetComponent<SpriteRenderer>().color = new Color(SelSW3.GetComponent<SpriteRenderer>().color.r, SelSW3.GetComponent<SpriteRenderer>().color.g, SelSW3.GetComponent<SpriteRenderer>().color.b, 0.5f);
		}
		
		

		// The cursor is set to SelW1's depth once, and W2–W8 and SW1–SW3 are tested at that same
		// depth, so those icons are expected to share it.
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, SelW1.transform.position.z);
		if(SelW1.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			// Choosing an owned weapon records its number and closes the popup. The sprite set
			// here is replaced moments later by the redraw from SelectedWeapon.
			if(SelW1.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 1;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
			}
		}
		
		if(SelW2.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW2.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 2;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic2;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic2_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic2_scale, 1.0f);
			}
		}
		if(SelW3.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW3.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 3;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic3;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic3_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic3_scale, 1.0f);
			}
		}
		if(SelW4.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW4.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 4;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic4;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic4_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic4_scale, 1.0f);
			}
		}
		if(SelW5.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW5.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 5;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic5;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic5_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic5_scale, 1.0f);
			}
		}
		if(SelW6.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW6.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 6;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic6;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic6_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic6_scale, 1.0f);
			}
		}
		if(SelW7.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW7.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 7;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic7;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic7_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic7_scale, 1.0f);
			}
		}
		if(SelW8.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelW8.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedWeapon = 8;
				CloseWeaponSelect();
				SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic8;
				SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic8_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic8_scale, 1.0f);
			}
		}
		
		
		if(SelSW1.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelSW1.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedSuperWeapon = 1;
				CloseSuperSelect();
				SelectedSuperImg.GetComponent<SpriteRenderer>().sprite = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic1;
				SelectedSuperImg.transform.localScale = new Vector3(SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
			}
		}
		
		// SW2 stands for upgrade 9 and selects super weapon 3, while SW3 (upgrade 8) selects 2.
		// This matches BuyWeapon, where buying index 8 gives 2 and index 9 gives 3.
		if(SelSW2.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelSW2.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedSuperWeapon = 3;
				CloseSuperSelect();
				SelectedSuperImg.GetComponent<SpriteRenderer>().sprite = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic2;
				SelectedSuperImg.transform.localScale = new Vector3(SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic2_scale, SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic2_scale, 1.0f);
			}
		}
		
		if(SelSW3.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			if(SelSW3.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				SelectedSuperWeapon = 2;
				CloseSuperSelect();
				SelectedSuperImg.GetComponent<SpriteRenderer>().sprite = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic3;
				SelectedSuperImg.transform.localScale = new Vector3(SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic3_scale, SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic3_scale, 1.0f);
			}
		}
		
		
		
		// The sprite is rebuilt from SelectedSuperWeapon each frame. Values other than 1–3, such
		// as the default 0, leave the sprite null at scale 1.
		Sprite SSuperImg = null;
		float SWScale = 1.0f;
		
		if(SelectedSuperWeapon == 1)
		{
			SSuperImg = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic1;
			SWScale = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic1_scale;
		}
		if(SelectedSuperWeapon == 2)
		{
			SSuperImg = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic3;
			SWScale = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic3_scale;
		}
		if(SelectedSuperWeapon == 3)
		{
			SSuperImg = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic2;
			SWScale = SelectedSuperImg.GetComponent<WeaponSelectTextures>().Pic2_scale;
		}
		
		SelectedSuperImg.GetComponent<SpriteRenderer>().sprite = SSuperImg;
		SelectedSuperImg.transform.localScale = new Vector3(SWScale, SWScale, 1.0f);
		
		Sprite WImg = null;
		float WScale = 1.0f;
		
		if(SelectedWeapon == 1)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale;
		}
		if(SelectedWeapon == 2)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic2;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic2_scale;
		}
		if(SelectedWeapon == 3)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic3;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic3_scale;
		}
		if(SelectedWeapon == 4)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic4;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic4_scale;
		}
		if(SelectedWeapon == 5)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic5;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic5_scale;
		}
		if(SelectedWeapon == 6)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic6;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic6_scale;
		}
		if(SelectedWeapon == 7)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic7;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic7_scale;
		}
		if(SelectedWeapon == 8)
		{
			WImg = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic8;
			WScale = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic8_scale;
		}
		
		SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = WImg;
		SelectedWeaponImg.transform.localScale = new Vector3(WScale, WScale, 1.0f);
		
		
		
		// A click on a popup's shadow background closes that popup. This is tested before the
		// opening block, so the closed state is what the next check sees.
		GameObject WBGB = GameObject.Find("WPopupShadow");
		GameObject SWBGB = GameObject.Find("SWPopupShadow");
		
		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, WBGB.transform.position.z);
		if(WBGB.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			CloseWeaponSelect();
		}

		fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, SWBGB.transform.position.z);
		if(SWBGB.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
		{
			CloseSuperSelect();
		}
		
		//Opening
		if(!PopupVisible){
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, SelectedWeaponImg.transform.position.z);
			// Opening also needs clickableWeaponButtons, which stays false for a few frames after
			// a hint closes.
			if(SelectedWeaponImg.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked && clickableWeaponButtons)
			{
				
				OpenWeaponSelect();
			}
		
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, SelectedSuperImg.transform.position.z);
			if(SelectedSuperImg.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked && clickableWeaponButtons)
			{
				OpenSuperSelect();
			}
		}
		
		//CONTROLLERS
		if(!PopupVisible){
			// The shadow marks the option not in use. With GameController true, Control2 is shaded
			// and Control1 is shown as chosen.
			if(GameController){
				Control1_shadow.renderer.enabled = false;
				Control2_shadow.renderer.enabled = true;
			} else {
				Control1_shadow.renderer.enabled = true;
				Control2_shadow.renderer.enabled = false;
			}
		}
		
	}
	
	/// <summary>
	/// A click on slot i clears every waiting flag and sets only slot i, so at most one slot waits
	/// for a mission choice.
	/// </summary>
	private void CheckSelectableMissions(){
		
		for(int i=0;i<SelectedMissionHitareas.Count;i++){
			GameObject missionHitarea = SelectedMissionHitareas[i];
			GameObject fakeMouse = GameObject.Find("FakeMouse");
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, missionHitarea.transform.position.z);
			if(missionHitarea.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
			{
				for(int v=0;v<SelectedMissionToSelect.Count;v++){
					SelectedMissionToSelect[v] = false;
				}
				SelectedMissionToSelect[i] = true;
			}
		}
		
	}
	
	/// <summary>
	/// Redraws the three slots from SelectedMissions1–3. A slot shows a prompt when it is empty
	/// (999) or when its mission is already finished (progress at or above its maximum). Otherwise
	/// it shows "reached/max", the mission's picture and its title.
	/// </summary>
	private void FillSelectedMissions()
	{
		bool Sel1Reached = false;
		bool Sel2Reached = false;
		bool Sel3Reached = false;
		
		// The maximum is checked only for a real index, because 999 would be out of range in
		// MissionHintReached and MissionHintMax.
		if(SelectedMissions1 != 999)
		{
			if(MissionHintReached[SelectedMissions1] >= MissionHintMax[SelectedMissions1])
			{
				Sel1Reached = true;
			}
		}
		
		if(SelectedMissions2 != 999)
		{
			if(MissionHintReached[SelectedMissions2] >= MissionHintMax[SelectedMissions2])
			{
				Sel2Reached = true;
			}
		}
		
		if(SelectedMissions3 != 999)
		{
			if(MissionHintReached[SelectedMissions3] >= MissionHintMax[SelectedMissions3])
			{
				Sel3Reached = true;
			}
		}

		if(SelectedMissions1 == 999 || Sel1Reached)
		{
			SelectedMissionDescriptions[0].GetComponent<TextMesh>().text = "Select from available missions";
			SelectedMissionPictures[0].renderer.enabled = false;
			SelectedMissionTexts[0].GetComponent<TextMesh>().text = "CLICK HERE";
		}else{
			SelectedMissionDescriptions[0].GetComponent<TextMesh>().text = MissionHintReached[SelectedMissions1] + "/" + MissionHintMax[SelectedMissions1];
			
			SelectedMissionPictures[0].renderer.enabled = true;
			SelectedMissionPictures[0].GetComponent<SpriteRenderer>().sprite = MissionPictures[SelectedMissions1].GetComponent<SpriteRenderer>().sprite;
			SelectedMissionTexts[0].GetComponent<TextMesh>().text = MissionHintTitles[SelectedMissions1];
			
		}


		if(SelectedMissions2 == 999 || Sel2Reached)
		{
			SelectedMissionDescriptions[1].GetComponent<TextMesh>().text = "Select from available missions";
			SelectedMissionPictures[1].renderer.enabled = false;
			SelectedMissionTexts[1].GetComponent<TextMesh>().text = "CLICK HERE";
		}else{
			SelectedMissionDescriptions[1].GetComponent<TextMesh>().text =  MissionHintReached[SelectedMissions2] + "/" + MissionHintMax[SelectedMissions2];
			
			SelectedMissionPictures[1].renderer.enabled = true;
			SelectedMissionPictures[1].GetComponent<SpriteRenderer>().sprite = MissionPictures[SelectedMissions2].GetComponent<SpriteRenderer>().sprite;
			SelectedMissionTexts[1].GetComponent<TextMesh>().text = MissionHintTitles[SelectedMissions2];
		}


		if(SelectedMissions3 == 999 || Sel3Reached)
		{
			SelectedMissionDescriptions[2].GetComponent<TextMesh>().text = "Select from available missions";
			SelectedMissionPictures[2].renderer.enabled = false;
			SelectedMissionTexts[2].GetComponent<TextMesh>().text = "CLICK HERE";
		}else{
			SelectedMissionDescriptions[2].GetComponent<TextMesh>().text =  MissionHintReached[SelectedMissions3] + "/" + MissionHintMax[SelectedMissions3];
			
			SelectedMissionPictures[2].renderer.enabled = true;
			SelectedMissionPictures[2].GetComponent<SpriteRenderer>().sprite = MissionPictures[SelectedMissions3].GetComponent<SpriteRenderer>().sprite;
			SelectedMissionTexts[2].GetComponent<TextMesh>().text = MissionHintTitles[SelectedMissions3];
		}
	}
	
	/// <summary>
	/// Per frame, this clears any waiting slot, marks finished missions and counts them, shows the
	/// hint text for the hovered mission and opens the hint on click. It then hides locks and
	/// highlights missions whose prerequisites are met. When a slot is waiting, unlocked missions
	/// not already chosen are highlighted.
	/// </summary>
	private void CheckMissions()
	{
		bool SelectNothing = false;
		// SelectNothing is true when some slot is waiting. Only then can a clicked mission open a
		// hint with an active SELECT button.
		for(int r=0;r<SelectedMissionToSelect.Count;r++)
		{
			if(SelectedMissionToSelect[r])
			{
				SelectNothing = true;
				SelectedMissionDescriptions[r].GetComponent<TextMesh>().text = "Select from available missions";
				SelectedMissionPictures[r].renderer.enabled = false;
				SelectedMissionTexts[r].GetComponent<TextMesh>().text = "SELECT A MISSION";
			}
		}
		
		//set missionpipe to complete or not complete
		int HowManyFinished = 0;
		
		// Finished means progress at or above the mission's maximum, the same rule
		// FillSelectedMissions uses. For example, 3 of 3 airstrikes shows the pipe and adds one to
		// the count.
		for(int i=0;i<MissionPipes.Count;i++)
		{
			GameObject pipe = MissionPipes[i];
			if(MissionHintReached[i] >= MissionHintMax[i])
			{
				pipe.renderer.enabled = true;
				HowManyFinished = HowManyFinished + 1;
			}else{
				pipe.renderer.enabled = false;
			}
		}
		
		// The total is written as 24, the mission count used by the save strings and tables.
		CompInfo.GetComponent<TextMesh>().text = "Missions Completed: "+HowManyFinished+"/"+24;
		
		//get hitareas, set hover events, set selected to hovered
		
		for(int i=0; i<MissionHitareas.Count; i++)
		{
			GameObject Hitarea = MissionHitareas[i];
			GameObject fakeMouse = GameObject.Find("FakeMouse");
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, Hitarea.transform.position.z);
			
			// A hit area reacts only while its bottom edge is below the group's starting y minus
			// 1.5 times its own height. Missions scrolled up past that line are ignored for hover
			// and click.
			if(Hitarea.renderer.bounds.min.y < InitMissionGroupPos.y - (Hitarea.renderer.bounds.size.y) * 1.5f)
			{
				if(Hitarea.renderer.bounds.Intersects(fakeMouse.renderer.bounds)) //col
				{
					String title = MissionHintTitles[i];
					String text = MissionHintBodies[i];
					String extension = String.Empty;
					
					// Long bodies are split across two text lines. For example, a 90-character
					// text puts characters 0–49 in HintBody and the remaining 40 in HintBody2.
					if(text.Length > 50)
					{
						extension = text;
						text = text.Substring(0,50);
						extension = extension.Substring(50, extension.Length-50);
					}
					
					String requirement = "Prequisites: ";
					
					// Prerequisite numbers are one-based, so the title comes from index n-1. An
					// upgrade prerequisite is appended only inside the branch where a mission
					// prerequisite also exists.
					if(MissionRequiredMission[i] == 0 && MissionRequiredUpgrade[i] == 0)
					{
						requirement = "Prequisites: none";
					} else {
						if(MissionRequiredMission[i] != 0){
							requirement = requirement + MissionHintTitles[ MissionRequiredMission[i] - 1 ];
							if(MissionRequiredUpgrade[i] != 0){
								requirement = requirement + ",\n" + UpgradeHintTitles[ MissionRequiredUpgrade[i] - 1 ];
							}
						}
					}
					
					
					String price = "Reward: +"+MissionBonus[i]+" XP,\n+"+MissionBonus[i]+" dollar";
					
					GameObject.Find("HintTitle").GetComponent<TextMesh>().text = title;
					GameObject.Find("HintBody").GetComponent<TextMesh>().text = text;
					GameObject.Find("HintBody2").GetComponent<TextMesh>().text = extension;
					GameObject.Find("HintPreq").GetComponent<TextMesh>().text = requirement;
					GameObject.Find("HintPrice").GetComponent<TextMesh>().text = price;
					
					if(_inputHandler.M1Clicked)
					{
						GameObject Highlight = MissionHighlights[i];
						// Unlocked is read from the highlight's visibility, which the lock loop
						// below set on the previous frame. Only a highlighted mission gets a
						// usable SELECT button.
						bool MissionIsUnlocked = Highlight.renderer.enabled;
						
						
						// Alpha 1 on the Buy button is what lets ControlHintWindow act on it. The
						// other branch sets 0.5 and empty text, so the hint opens with only
						// Cancel.
						if(SelectNothing && MissionIsUnlocked)
						{
							BuyButtonText.GetComponent<TextMesh>().text = "SELECT";
							BuyButton.GetComponent<SpriteRenderer>().color = new Color(BuyButton.GetComponent<SpriteRenderer>().color.r, BuyButton.GetComponent<SpriteRenderer>().color.g, BuyButton.GetComponent<SpriteRenderer>().color.b, 1f);
							SelectedType = 0;
							SelectedNumber = i;
							
							isHintActive = true;
							Debug.Log ("WINDOW MOVES HERE, RIGHT?");
							clickableWeaponButtons = false;
							ShadowBG.transform.position = new Vector3( 2.1f, -1.4f, ShadowBG.transform.position.z);
						} else {
							BuyButton.GetComponent<SpriteRenderer>().color = new Color(BuyButton.GetComponent<SpriteRenderer>().color.r, BuyButton.GetComponent<SpriteRenderer>().color.g, BuyButton.GetComponent<SpriteRenderer>().color.b, 0.5f);
							BuyButtonText.GetComponent<TextMesh>().text = String.Empty;
							isHintActive = true;
							Debug.Log ("WINDOW MOVES HERE, RIGHT?");
							clickableWeaponButtons = false;
							ShadowBG.transform.position = new Vector3( 2.1f, -1.4f, ShadowBG.transform.position.z);
						}
					}
				}
			}
		}

		// A mission unlocks when its prerequisite mission is completed and its prerequisite
		// upgrade is owned. A 0 prerequisite counts as met. For example, "Avoid damage I" has 2,
		// which checks MissionsCompleted[1].
		for(int i=0; i<MissionLocks.Count; i++)
		{
			// Each flag character is parsed as an int and converted to bool. Any character other
			// than a digit throws here.
			var MissionStatus = Convert.ToBoolean(int.Parse(Convert.ToString(MissionsCompleted[i])));
			
			bool Free = false;
			
			
			int PrerequisiteMission = MissionRequiredMission[i];
			int PrerequisiteUpgrade = MissionRequiredUpgrade[i];



			//check its requirements
			bool MissionRequirements = false;
			
			if(PrerequisiteMission != 0)
			{
				MissionRequirements = Convert.ToBoolean(int.Parse(Convert.ToString(MissionsCompleted[PrerequisiteMission - 1])));
			}else{
				MissionRequirements = true;
			}
			
			
			bool UpgradeRequirements = false;
			
			if(PrerequisiteUpgrade != 0)
			{
				UpgradeRequirements = Convert.ToBoolean(int.Parse(Convert.ToString(Upgrades[PrerequisiteUpgrade - 1])));
			}else{
				UpgradeRequirements = true;
			}
			
			if(MissionRequirements && UpgradeRequirements)
			{
				Free = true;
				
			}
			
			//CANBEPURCHASED = FREE
			if(Free)
			{
				GameObject Lock = MissionLocks[i];
				Lock.renderer.enabled = false;

				// While a slot waits, unlocked missions light up except those already in one of
				// the three slots, so the same mission cannot be picked twice. With no slot
				// waiting, every highlight is off.
				if(SelectNothing)
				{
					GameObject Highlight = MissionHighlights[i];
					Highlight.renderer.enabled = true;
					
					if(SelectedMissions1 == i)
					{
						Highlight.renderer.enabled = false;
					}
					if(SelectedMissions2 == i)
					{
						Highlight.renderer.enabled = false;
					}
					if(SelectedMissions3 == i)
					{
						Highlight.renderer.enabled = false;
					}
				}else{
					GameObject Highlight = MissionHighlights[i];
					Highlight.renderer.enabled = false;
				}

			}
		}
		
	}
	
	/// <summary>
	/// Puts mission i into the waiting slot and redraws that slot. The loop keeps the last flagged
	/// slot, and if none is flagged it falls back to slot 0.
	/// </summary>
	private void SelectMission(int i){
		
		int SelectHereAndNow = 0;
		for(int v=0;v<SelectedMissionToSelect.Count;v++){
			if(SelectedMissionToSelect[v])
			{
				SelectHereAndNow = v;
			}
		}
		
		if(SelectHereAndNow == 0){
			SelectedMissions1 = i;
		}else if(SelectHereAndNow == 1){
			SelectedMissions2 = i;
		}else if(SelectHereAndNow == 2){
			SelectedMissions3 = i;
		}
			
		SelectedMissionDescriptions[SelectHereAndNow].GetComponent<TextMesh>().text = MissionHintReached[i] + "/" + MissionHintMax[i];
		
		SelectedMissionPictures[SelectHereAndNow].GetComponent<SpriteRenderer>().sprite = MissionPictures[i].GetComponent<SpriteRenderer>().sprite;
		SelectedMissionPictures[SelectHereAndNow].renderer.enabled = true;
		
		SelectedMissionTexts[SelectHereAndNow].GetComponent<TextMesh>().text = MissionHintTitles[i];
		
		// Clearing the waiting flag ends the highlight mode in CheckMissions on the next frame.
		SelectedMissionToSelect[SelectHereAndNow] = false;
	}
	
	/// <summary>
	/// Finds the clicked, not yet bought upgrade, then updates each upgrade's lock and "purchased"
	/// marks. For the clicked one it fills the hint window, with Buy at alpha 1 when the upgrade is
	/// unlocked and affordable, or at alpha 0.5 with no label otherwise.
	/// </summary>
	private void CheckWeapons(){
		int ClickedWeapon = 999;
		for(int i=0; i<UpgradePictures.Count; i++)
		{
			GameObject WeaponPicture = UpgradePictures[i];
			GameObject fakeMouse = GameObject.Find("FakeMouse");
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, WeaponPicture.transform.position.z);
			
			// Only a click on an upgrade not bought yet opens its hint, and only an open hint holds the
			// weapon buttons.
			if(WeaponPicture.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked && Upgrades[i] == '0')
			{
				clickableWeaponButtons = false;
				BuyButtonText.GetComponent<TextMesh>().text = "BUY";
				ClickedWeapon = i;
			}
		}
		
		// An upgrade is available when its prerequisite upgrade, if any, is owned and Rank reaches
		// its required rank. For example, Double SMG needs Upgrades[0] (Double pistols) owned and
		// Rank at least 1.
		for(int i=0; i<UpgradeLocks.Count; i++)
		{
			var WeaponStatus = Convert.ToBoolean(int.Parse(Convert.ToString(Upgrades[i])));
			
			bool Free = false;

			int PrerequisiteUpgrade = UpgradeRequiredUpgrade[i];
			int PrerequisiteRank = UpgradeRequiredRank[i];

			
			//check its requirements
			if(PrerequisiteUpgrade != 0)
			{
				//check status, then rank
				var UpgradeStatus = Convert.ToBoolean(int.Parse(Convert.ToString(Upgrades[PrerequisiteUpgrade-1]))); //-1 THE DAMN CLIENT STARTS FROM 1 not 0
				if(UpgradeStatus){
					if(Rank >= PrerequisiteRank){
						Free = true;
					}
				}
			}else{
				if(Rank >= PrerequisiteRank){
					Free = true;
				}
			}


			// Owned upgrades lose their lock and show the purchased mark. Unowned ones only lose
			// the lock below, when they are available and affordable.
			if(WeaponStatus){
				GameObject Lock = UpgradeLocks[i];
				Lock.renderer.enabled = false;

				GameObject Purchased = UpgradePurchases[i];
				Purchased.renderer.enabled = true;
			}else{
				GameObject Purchased = UpgradePurchases[i];
				Purchased.renderer.enabled = false;
			}

			// Affordability is tested against current Money. For example, with 150 Money, Double
			// pistols (100) unlocks, but Dual pistol guys at 50 also needs rank 1, which Start
			// always gives.
			int Prices = UpgradePrices[i];
			
			//CANBEPURCHASED
			if(Free && Prices <= Money)
			{

				GameObject Lock = UpgradeLocks[i];
				Lock.renderer.enabled = false;

				// ClickedWeapon comes from the first loop, and that loop only accepts upgrades not
				// yet bought, so a hint opens at most once per click.
				if(_inputHandler.M1Clicked && !WeaponStatus && ClickedWeapon == i)
				{
					isHintActive = true;
					ShadowBG.transform.position = new Vector3( 2.1f, -1.4f, ShadowBG.transform.position.z);

				
					String title = UpgradeHintTitles[i];
					String text = UpgradeHintBodies[i];
					String extension = String.Empty;
					
					if(text.Length > 50)
					{
						extension = text;
						text = text.Substring(0,50);
						extension = extension.Substring(50, extension.Length-50);
					}
					
					String requirement = "Prequisites: Rank " + UpgradeRequiredRank[i];
					if(UpgradeRequiredUpgrade[i] != 0){
						requirement = requirement + ", " + UpgradeHintTitles[ UpgradeRequiredUpgrade[i] - 1 ];
					}
					
					String price = "Price: "+Prices+" $";
					
					GameObject.Find("HintTitle").GetComponent<TextMesh>().text = title;
					GameObject.Find("HintBody").GetComponent<TextMesh>().text = text;
					GameObject.Find("HintBody2").GetComponent<TextMesh>().text = extension;
					GameObject.Find("HintPreq").GetComponent<TextMesh>().text = requirement;
					GameObject.Find("HintPrice").GetComponent<TextMesh>().text = price;

					
					ClickedWeapon = i;
					
					SelectedType = 1;
					SelectedNumber = ClickedWeapon;
					
					// Alpha 1 enables Buy in ControlHintWindow. The price was already checked
					// against Money, so BuyWeapon does not check it again.
					BuyButton.GetComponent<SpriteRenderer>().color = new Color(BuyButton.GetComponent<SpriteRenderer>().color.r, BuyButton.GetComponent<SpriteRenderer>().color.g, BuyButton.GetComponent<SpriteRenderer>().color.b, 1f);
				}
			}else{
				//CANNOT BE PURCHASED
				if(_inputHandler.M1Clicked && !WeaponStatus && ClickedWeapon == i){
					isHintActive = true;
					ShadowBG.transform.position = new Vector3( 2.1f, -1.4f, ShadowBG.transform.position.z);
					
					
					String title = UpgradeHintTitles[i];
					String text = UpgradeHintBodies[i];
					String extension = String.Empty;
					
					if(text.Length > 50)
					{
						extension = text;
						text = text.Substring(0,50);
						extension = extension.Substring(50, extension.Length-50);
					}
					
					String requirement = "Prequisites: Rank " + UpgradeRequiredRank[i];
					if(UpgradeRequiredUpgrade[i] != 0){
						requirement = requirement + ", " + UpgradeHintTitles[ UpgradeRequiredUpgrade[i] - 1 ];
					}
					
					String price = "Price: "+Prices+" $";
					
					GameObject.Find("HintTitle").GetComponent<TextMesh>().text = title;
					GameObject.Find("HintBody").GetComponent<TextMesh>().text = text;
					GameObject.Find("HintBody2").GetComponent<TextMesh>().text = extension;
					GameObject.Find("HintPreq").GetComponent<TextMesh>().text = requirement;
					GameObject.Find("HintPrice").GetComponent<TextMesh>().text = price;
					
					
					ClickedWeapon = i;
					
					SelectedType = 1;
					SelectedNumber = ClickedWeapon;
					
					// At alpha 0.5, ControlHintWindow ignores clicks on Buy, leaving only Cancel
					// to close this hint.
					BuyButton.GetComponent<SpriteRenderer>().color = new Color(BuyButton.GetComponent<SpriteRenderer>().color.r, BuyButton.GetComponent<SpriteRenderer>().color.g, BuyButton.GetComponent<SpriteRenderer>().color.b, 0.5f);
					BuyButtonText.GetComponent<TextMesh>().text = String.Empty;
				}
			}
		}
	}
	
	/// <summary>
	/// Marks upgrade i as owned by replacing its flag character with "1", subtracts the price, and
	/// makes the bought item the current choice. Weapons 0–7 become SelectedWeapon i+1, index 8
	/// sets super weapon 2 and index 9 sets 3. Sprites set here are overwritten by CheckControls
	/// from the selection.
	/// </summary>
	private void BuyWeapon(int i, int UPrice)
	{
		// The string is rebuilt because .NET strings are immutable. For example, "0000…" with i =
		// 2 becomes "0010…", keeping 25 characters.
		Upgrades = Upgrades.Remove(i,1);
		Upgrades = Upgrades.Insert(i, "1");
		
		Money = Money - UPrice;
		
		//change it to best weapon immediately
		GameObject SelectedWeaponImg = GameObject.Find("SelectedWeapon");
		
		if(i == 7)
		{
			SelectedWeapon = 8;
		}
		
		if(i == 6)
		{
			SelectedWeapon = 7;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		if(i == 5)
		{
			SelectedWeapon = 6;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		if(i == 4)
		{
			SelectedWeapon = 5;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		if(i == 3)
		{
			SelectedWeapon = 4;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		if(i == 2)
		{
			SelectedWeapon = 3;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);

		}
		if(i == 1)
		{
			SelectedWeapon = 2;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		if(i == 0)
		{
			SelectedWeapon = 1;
			SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
			SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
		}
		
		if(i == 8)
		{
			SelectedSuperWeapon = 2;
		}
		if(i == 9)
		{
			SelectedSuperWeapon = 3;
		}
		SelectedWeaponImg.GetComponent<SpriteRenderer>().sprite = SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1;
		SelectedWeaponImg.transform.localScale = new Vector3(SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, SelectedWeaponImg.GetComponent<WeaponSelectTextures>().Pic1_scale, 1.0f);
	}
	
	/// <summary>
	/// Shows or hides the whole hint window from isHintActive and handles its two buttons. For an
	/// upgrade, Buy calls BuyWeapon; for a mission, it calls SelectMission. Both buttons close the
	/// hint, move the backdrop away and start the timer that re-enables the weapon buttons.
	/// </summary>
	private void ControlHintWindow()
	{
		HintWindow.transform.position = new Vector3(0.0f, 0.0f, HintWindow.transform.position.z);
		HintWindow.renderer.enabled = isHintActive;
		HintTitle.renderer.enabled = isHintActive;
		HintBody.renderer.enabled = isHintActive;
		HintBody2.renderer.enabled = isHintActive;
		HintPreq.renderer.enabled = isHintActive;
		HintPrice.renderer.enabled = isHintActive;
		
		BuyButton.renderer.enabled = isHintActive;
		BuyButtonText.renderer.enabled = isHintActive;
		CancelButton.renderer.enabled = isHintActive;
		CancelButtonText.renderer.enabled = isHintActive;
		
		GameObject fakeMouse = GameObject.Find("FakeMouse");
		
		if(SelectedType == 1){ //For upgrades
			int Prices = UpgradePrices[SelectedNumber];
				
			// Buy works only when CheckWeapons or CheckMissions left it at alpha 1, which they do
			// only for an available, affordable upgrade or an unlocked mission while a slot waits.
			if(BuyButton.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, BuyButton.transform.position.z);
				if(BuyButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && isHintActive && _inputHandler.M1Clicked)
				{
					//Buy stuff
					BuyWeapon(SelectedNumber , Prices);
					
					isHintActive = false;
					// Starting the timer instead of re-enabling at once keeps the closing click
					// from reaching the weapon popups in CheckControls this frame.
					timeTrigger = true;
					ShadowBG.transform.position = new Vector3( 22.25f, -1.37f, ShadowBG.transform.position.z);
				}
			}
			
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, CancelButton.transform.position.z);
			if(CancelButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && _inputHandler.M1Clicked)
			{
				isHintActive = false;
				timeTrigger = true;
				ShadowBG.transform.position = new Vector3( 22.25f, -1.37f, ShadowBG.transform.position.z);
			}
		}
		if(SelectedType == 0){ //For the missions
			if(BuyButton.GetComponent<SpriteRenderer>().color.a == 1f)
			{
				fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, BuyButton.transform.position.z);
				if(BuyButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && isHintActive && _inputHandler.M1Clicked)
				{
					//Change missions here
					SelectMission(SelectedNumber);
					
					isHintActive = false;
					timeTrigger = true;
					ShadowBG.transform.position = new Vector3( 22.25f, -1.37f, ShadowBG.transform.position.z);
				}
			}
			
			fakeMouse.transform.position = new Vector3(fakeMouse.transform.position.x, fakeMouse.transform.position.y, CancelButton.transform.position.z);
			// Mission Cancel also needs clickableWeaponButtons to be false. Opening a mission hint
			// sets it so, and the timer restores it only after closing.
			if(CancelButton.renderer.bounds.Intersects(fakeMouse.renderer.bounds) && !clickableWeaponButtons && _inputHandler.M1Clicked)
			{
				Debug.Log ("THE RIGHT THING WAS CLICKED");
				isHintActive = false;
				ShadowBG.transform.position = new Vector3( 22.25f, -1.37f, ShadowBG.transform.position.z);
				timeTrigger = true;
			}
		}
		
	}
	
	/// <summary>
	/// Moves the FakeMouse object to the cursor's world position, keeping its own depth. With speed
	/// 1 it lands on the target in one step, and a value below 1 would make it trail behind.
	/// </summary>
	void ControlFakeMouse()
	{
		GameObject fakeMouse = GameObject.Find("FakeMouse");
		Vector3 fromPos = fakeMouse.transform.position;
		// the position you want to move towards
		Vector3 toPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// how fast it should move
		float speed = 1f;
		// make the position move speed of the way to the target
		float positionX = fromPos.x + (toPos.x - fromPos.x) * speed;
		float positionY = fromPos.y + (toPos.y - fromPos.y) * speed;
		
		fakeMouse.transform.position = new Vector3(positionX, positionY, fakeMouse.transform.position.z);
	}
	 
	
	/// <summary>
	/// Builds the 24 mission rows across parallel lists: title, body, prerequisite mission and
	/// upgrade (one-based, 0 for none), progress, maximum and reward. Titles and bodies are
	/// recreated, but the other lists are appended to, so index i lines up only if they start
	/// empty. The summed rewards are logged.
	/// </summary>
	private void SetMissionHints(){
		

		MissionHintTitles = new List<string>();
		MissionHintBodies = new List<string>();
		
		MissionHintTitles.Add("Survive I");
		MissionHintBodies.Add("Survive one game for 100 meters.");
		MissionRequiredMission.Add(0);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(100);
		MissionBonus.Add(50);

		
		MissionHintTitles.Add("Learn experience I");
		MissionHintBodies.Add("Collect 10 XP Stars");
		MissionRequiredMission.Add(0);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(10);
		MissionBonus.Add(50);
		
		
		MissionHintTitles.Add("Cause damage I");
		MissionHintBodies.Add("In a single game, you have to hit your bullets 50 times");
		MissionRequiredMission.Add(0);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(50);
		MissionBonus.Add(50);
		
		MissionHintTitles.Add("Avoid damage I");
		MissionHintBodies.Add("Avoid all damage to your leader on 50 meters");
		MissionRequiredMission.Add(2);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(50);
		MissionBonus.Add(75);
		
		MissionHintTitles.Add("Manhunt I");
		MissionHintBodies.Add("Kill 20 enemies in a single game");
		MissionRequiredMission.Add(3);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(20);
		MissionBonus.Add(100);
		
		MissionHintTitles.Add("Gain adrenalin");
		MissionHintBodies.Add("Use airstrike ability 3 times in a single game.");
		MissionRequiredMission.Add(1);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(3);
		MissionBonus.Add(75);
		
		MissionHintTitles.Add("Collect money I");
		MissionHintBodies.Add("Collect 300 dollars");
		MissionRequiredMission.Add(4);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(300);
		MissionBonus.Add(125);
		
		MissionHintTitles.Add("Extend team");
		MissionHintBodies.Add("Free up 4 hostages in a single game");
		MissionRequiredMission.Add(6);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(4);
		MissionBonus.Add(125);
		
		MissionHintTitles.Add("Leave to unfold I");
		MissionHintBodies.Add("Let your teammates kill 3 enemies");
		MissionRequiredMission.Add(5);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(3);
		MissionBonus.Add(125);
		
		MissionHintTitles.Add("Free up");
		MissionHintBodies.Add("Free up 8 hostages in a single game");
		MissionRequiredMission.Add(8);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(8);
		MissionBonus.Add(200);
		
		MissionHintTitles.Add("Carpet diem I");
		MissionHintBodies.Add("Kill 1 enemy with a single bomb skill");
		MissionRequiredMission.Add(9);
		// This row requires mission 9 ("Leave to unfold I", index 8) to be completed and upgrade 9
		// (index 8 in Upgrades) to be owned.
		MissionRequiredUpgrade.Add(9);
		MissionHintReached.Add(0);
		MissionHintMax.Add(1);
		MissionBonus.Add(200);
		
		MissionHintTitles.Add("Blast'em");
		MissionHintBodies.Add("Destroy a rushing jeep");
		MissionRequiredMission.Add(7);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(1);
		MissionBonus.Add(200);
		
		MissionHintTitles.Add("Learn experience II");
		MissionHintBodies.Add("Collect 20 XP Stars");
		MissionRequiredMission.Add(10);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(20);
		MissionBonus.Add(250);
		
		MissionHintTitles.Add("Avoid damage II");
		MissionHintBodies.Add("Avoid all damage to your leader on 100 meters");
		MissionRequiredMission.Add(11);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(100);
		MissionBonus.Add(250);
		
		MissionHintTitles.Add("Survive II");
		MissionHintBodies.Add("Survive at least 200 meters in a single game");
		MissionRequiredMission.Add(12);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(200);
		MissionBonus.Add(250);
		
		MissionHintTitles.Add("Cause damage II");
		MissionHintBodies.Add("Cause 120 hits from your bullets on enemies");
		MissionRequiredMission.Add(13);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(120);
		MissionBonus.Add(300);
		
		MissionHintTitles.Add("Leave to unfold II");
		MissionHintBodies.Add("Let your teammates kill 10 enemies");
		MissionRequiredMission.Add(14);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(10);
		MissionBonus.Add(300);
		
		MissionHintTitles.Add("Manhunt II");
		MissionHintBodies.Add("Kill 50 enemies in a game");
		MissionRequiredMission.Add(15);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(50);
		MissionBonus.Add(300);
		
		MissionHintTitles.Add("Collect money II");
		MissionHintBodies.Add("Collect 600 dollars");
		MissionRequiredMission.Add(16);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(600);
		MissionBonus.Add(375);
		
		MissionHintTitles.Add("Carpet diem II");
		MissionHintBodies.Add("Kill 3 enemies with a single bomb skill");
		MissionRequiredMission.Add(17);
		MissionRequiredUpgrade.Add(9);
		MissionHintReached.Add(0);
		MissionHintMax.Add(3);
		MissionBonus.Add(375);
		
		MissionHintTitles.Add("Keep up the team");
		MissionHintBodies.Add("Keep up 8 allies for 50 meters");
		MissionRequiredMission.Add(18);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(50);
		MissionBonus.Add(375);
		
		MissionHintTitles.Add("Manhunt III");
		MissionHintBodies.Add("Kill 200 enemies in a single game");
		MissionRequiredMission.Add(19);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(200);
		MissionBonus.Add(500);
		
		MissionHintTitles.Add("Carpet diem III");
		MissionHintBodies.Add("Kill 5 enemies with a single bomb skill");
		MissionRequiredMission.Add(20);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(5);
		MissionBonus.Add(500);
		
		MissionHintTitles.Add("Learn experience III");
		MissionHintBodies.Add("Collect 50 XP stars in a game");
		MissionRequiredMission.Add(21);
		MissionRequiredUpgrade.Add(0);
		MissionHintReached.Add(0);
		MissionHintMax.Add(50);
		MissionBonus.Add(500);
		
		// Logs the sum of all mission rewards, as a check on the game's economy.
		int Balance = 0;
		foreach(int BalanceInFactor in MissionBonus){
			Balance = Balance + BalanceInFactor;
		}
		
		Debug.Log ("TOTAL VALUE: "+Balance);
	}
	
	/// <summary>
	/// Builds the 25 upgrade rows, one per Upgrades character: title, body, price, minimum rank and
	/// prerequisite upgrade (one-based, 0 for none). All five lists are recreated, so they stay
	/// aligned. The summed prices are logged.
	/// </summary>
	private void SetUpgradeHints(){
		
		UpgradeHintTitles = new List<string>();
		UpgradeHintBodies = new List<string>();
		UpgradePrices = new List<int>();
		UpgradeRequiredRank = new List<int>();
		UpgradeRequiredUpgrade = new List<int>();
		
		UpgradeHintTitles.Add("Double pistols");
		UpgradeHintBodies.Add("Teamleader will have improved ambidexterity, will shot more frequelnty with double pistols");
		UpgradePrices.Add(100);
		UpgradeRequiredRank.Add(1);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Double SMG");
		UpgradeHintBodies.Add("Teamleader will be equipped with dual wiald SMGs");
		UpgradePrices.Add(200);
		UpgradeRequiredRank.Add(1);
		UpgradeRequiredUpgrade.Add(1);
		
		UpgradeHintTitles.Add("Shotgun");
		UpgradeHintBodies.Add("Teamleader will be equipped with shotgun");
		UpgradePrices.Add(400);
		UpgradeRequiredRank.Add(2);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("M47 Assault rifle");
		UpgradeHintBodies.Add("Teamleader will be equipped with assault rifle");
		UpgradePrices.Add(800);
		UpgradeRequiredRank.Add(3);
		UpgradeRequiredUpgrade.Add(2);
		
		UpgradeHintTitles.Add("Rocket launcher");
		UpgradeHintBodies.Add("Teamleader will be equipped with bazooka");
		UpgradePrices.Add(1200);
		UpgradeRequiredRank.Add(5);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Flame thrower");
		UpgradeHintBodies.Add("Teamleader will be equipped with flame thrower");
		UpgradePrices.Add(1500);
		UpgradeRequiredRank.Add(4);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Minigun");
		UpgradeHintBodies.Add("Teamleader will be equipped with minigun");
		UpgradePrices.Add(1800);
		UpgradeRequiredRank.Add(6);
		UpgradeRequiredUpgrade.Add(4);
		
		UpgradeHintTitles.Add("Missile launcher");
		UpgradeHintBodies.Add("Teamleader will be equipped with missile launcher");
		UpgradePrices.Add(3000);
		UpgradeRequiredRank.Add(8);
		UpgradeRequiredUpgrade.Add(5);
		
		// Index 8 and the next row, index 9, are the two upgrades that BuyWeapon and CheckControls
		// map to super-weapon choices 2 and 3.
		UpgradeHintTitles.Add("Alliance helicopter");
		UpgradeHintBodies.Add("Periodically you can call a helicopter, to fight on your side");
		UpgradePrices.Add(2000);
		UpgradeRequiredRank.Add(7);
		UpgradeRequiredUpgrade.Add(10);
		
		UpgradeHintTitles.Add("Air strike");
		UpgradeHintBodies.Add("You can call an airstrike that automatically spots on the most dangerous enemy in sight");
		UpgradePrices.Add(1000);
		UpgradeRequiredRank.Add(3);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Dual pistol guys");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with dual pistols");
		UpgradePrices.Add(50);
		UpgradeRequiredRank.Add(1);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Missile men");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with rocket laucher");
		UpgradePrices.Add(2000);
		UpgradeRequiredRank.Add(9);
		UpgradeRequiredUpgrade.Add(14);
		
		UpgradeHintTitles.Add("Minigunners");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with minigun");
		UpgradePrices.Add(1400);
		UpgradeRequiredRank.Add(8);
		UpgradeRequiredUpgrade.Add(16);
		
		UpgradeHintTitles.Add("Bazooka guys");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with rocket launcher");
		UpgradePrices.Add(2400);
		UpgradeRequiredRank.Add(7);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("SMG guys");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with double SMG");
		UpgradePrices.Add(300);
		UpgradeRequiredRank.Add(2);
		UpgradeRequiredUpgrade.Add(11);
		
		UpgradeHintTitles.Add("Assault riflemen");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with M47 assault rifle");
		UpgradePrices.Add(1000);
		UpgradeRequiredRank.Add(5);
		UpgradeRequiredUpgrade.Add(15);
		
		UpgradeHintTitles.Add("Shotgunners");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with shotgun");
		UpgradePrices.Add(600);
		UpgradeRequiredRank.Add(4);
		UpgradeRequiredUpgrade.Add(11);
		
		UpgradeHintTitles.Add("Flamethrowers");
		UpgradeHintBodies.Add("When you free a prisoner, there is a chance to be armed with flamethrower");
		UpgradePrices.Add(1700);
		UpgradeRequiredRank.Add(6);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Loyal SMG guys");
		UpgradeHintBodies.Add("You will start with an additional double SMG ally");
		UpgradePrices.Add(500);
		UpgradeRequiredRank.Add(3);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Loyal riflemen");
		UpgradeHintBodies.Add("You will start with an additional rifleman ally");
		UpgradePrices.Add(900);
		UpgradeRequiredRank.Add(4);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Loyal pyroman");
		UpgradeHintBodies.Add("You will start with an additional flamethrower ally");
		UpgradePrices.Add(1200);
		UpgradeRequiredRank.Add(6);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Loyal rocket man");
		UpgradeHintBodies.Add("You will start with an additional rocket launcher ally");
		UpgradePrices.Add(1600);
		UpgradeRequiredRank.Add(7);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Magnet");
		UpgradeHintBodies.Add("All collectible coins will be attracted, thanks to this manget");
		UpgradePrices.Add(1100);
		UpgradeRequiredRank.Add(5);
		UpgradeRequiredUpgrade.Add(0);
		
		UpgradeHintTitles.Add("Homing missiles");
		UpgradeHintBodies.Add("Your leaders missiles and rockets will follow they targets");
		UpgradePrices.Add(4000);
		UpgradeRequiredRank.Add(9);
		UpgradeRequiredUpgrade.Add(5);
		
		UpgradeHintTitles.Add("Supplies");
		UpgradeHintBodies.Add("Your allied stealth team will place supplies on grounds");
		UpgradePrices.Add(2200);
		UpgradeRequiredRank.Add(6);
		UpgradeRequiredUpgrade.Add(0);
		
		// Logs the total price of all upgrades, for comparison with the mission reward total.
		int BalancePUp = 0;
		foreach(int BalanceInFactorPA in UpgradePrices){
			BalancePUp = BalancePUp + BalanceInFactorPA;
		}
		Debug.Log ("TOTAL PRICES: "+BalancePUp);
	}
	
	/// <summary>
	/// Computed in Start and applied to the ad's pixel inset each shop frame. The GUITexture shows
	/// the downloaded advert once it is available.
	/// </summary>
	private int adScale;
	public GUITexture Ad;
}
