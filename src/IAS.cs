/*
 * Keeps one persistent instance that downloads a JSON ad list for the chosen store and ad size,
 * picks a slot, downloads or reuses its image, and draws it with IMGUI when shown. Each GetAdvert
 * overload calls NeedUpdate and, if the list is stale or for another size, starts GetString and
 * polls m_ready until the request ends; it stops there if the fetch failed for another size. The
 * index overload then skips slots whose ad URL names this app, caches the texture in m_textures by
 * slot id, sets the loaded ad fields and raises OnAdReceived. Handlers go into static delegates,
 * so subscriptions do not depend on which instance exists.
 */
using MELRATEC.Data;
using MELRATEC.Enums;
using MELRATEC.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melderex.EnumsExtensions;
using UnityEngine;

public class IAS : MonoBehaviour
{
	#region Vars

	#region GUI Vars
	/// <summary>
	/// Read by OnGUI. It starts equal to m_autoLoadAdvert and is changed only by ShowAd and HideAd.
	/// </summary>
	private bool m_show;

	[SerializeField]
	private bool m_showDebugButtons;
	#endregion
	
	/// <summary>
	/// Compared with Time.time differences in NeedUpdate, so it counts seconds of game time since
	/// the last list request started.
	/// </summary>
	private const float REFRESH_RATE = 30 * 60;// 30 minutes
	private const string BASE_URL = "https://ias.adserver.example/ad/";// base url to use

	[SerializeField]
	private string m_baseUrl = BASE_URL;
	/// <summary>
	/// Assigned only by the first instance to run Awake; later copies destroy themselves before
	/// reaching that line.
	/// </summary>
	private static IAS instance;// Singleton
	/// <summary>
	/// False while a list request is pending or after one fails. The GetAdvert overloads poll it to
	/// wait for GetString.
	/// </summary>
	private bool m_ready;

	[SerializeField]
	bool m_autoLoadAdvert;

	[SerializeField]
	private MELRATEC.Enums.Store m_platform;

	[SerializeField]
	private bool m_isHdStream;

	[SerializeField]
	private float m_timeOutForRetrievingAdInfoInSecond;

	[SerializeField]
	private float m_timeOutForRetrievingImageInSecond;

	[SerializeField]
	private string m_androidPackgeName;

	[SerializeField]
	private string m_iosAppId;
	
	/// <summary>
	/// Size of the last list that parsed successfully, starting as AdSize.None. NeedUpdate
	/// refetches whenever a different size is asked for.
	/// </summary>
	AdSize m_lastAdSizeRequested;

	/// <summary>
	/// Time.time when the last list request started; float.MinValue marks that no request has been
	/// made yet.
	/// </summary>
	float m_lastRequestTime;
	/// <summary>
	/// The value IsReady() returns. It is cleared during a new image download, so OnGUI stops
	/// drawing the previous ad meanwhile.
	/// </summary>
	bool m_advertLoaded;
	Texture2D m_loadedAdTexture;
	Slot m_loadedAdInfo;
	/// <summary>
	/// Static and never reset, so once one instance exists, every later IAS component destroys
	/// itself in Awake.
	/// </summary>
	static bool instanceFound = false;
    
	// List of all adverts to show
	private List <MELRATEC.Data.Slot> m_slots;

	// List of container (the ad space made available)
	private List< MELRATEC.Data.Container> m_containers;

	// Textures of the adverts to display
	private Dictionary <string, Texture2D> m_textures;
	
	#endregion
	
	#region Events
	/// <summary>
	/// The three plain events below are raised with null EventArgs.
	/// </summary>
	private static EventHandler <MELRATEC.Events.EventAdArgs> onAdReceived;
	private static EventHandler onAdFailedToLoad;
	private static EventHandler onAdShown;
	private static EventHandler onAdHidden;

	
	public static event EventHandler <MELRATEC.Events.EventAdArgs> OnAdReceived {
		add { onAdReceived += value; }
		remove { onAdReceived -= value; }
	}
	
	public static event EventHandler OnAdFailedToLoad {
		add { onAdFailedToLoad += value; }
		remove { onAdFailedToLoad -= value; }
	}
	
	public static event EventHandler OnAdShown {
		add { onAdShown += value; }
		remove { onAdShown -= value; }
	}
	
	public static event EventHandler OnAdHidden {
		add { onAdHidden += value; }
		remove { onAdHidden -= value; }
	}
	
	#endregion
	
	#region Properties
	
	/// <summary>
	/// Returns an instance of the singleton class.
	/// </summary>
	public static IAS Instance {
		get { return instance; }
	}
	
	/// <summary>
	/// Gets the platform the ad app uses
	/// </summary>
	public MELRATEC.Enums.Store Platform {
		get { return m_platform; }
		set { m_platform = value; }
	}
	
	/// <summary>
	/// Set or get the time out for retrieving the ad info, in seconds (at least 5).
	/// </summary>
	public float TimeOutForRetrievingAdInfoInSecond {
		get { return m_timeOutForRetrievingAdInfoInSecond; }
		// Clamped to at least 5 seconds. Values set in the Inspector go straight to the field and
		// are not clamped.
		set { m_timeOutForRetrievingAdInfoInSecond = System.Math.Max (value, 5); }
	}

	/// <summary>
	/// Set or get the time out for retrieving an ad image, in seconds (at least 5).
	/// </summary>
	public float TimeOutForRetrievingImageInSecond {
		get { return m_timeOutForRetrievingImageInSecond; }
		set { m_timeOutForRetrievingImageInSecond = System.Math.Max (value, 5); }
	}
	
	/// <summary>
	/// Set or get the app's package name (Android).
	/// </summary>
	public string AndroidPackageName {
		get { return m_androidPackgeName; }
		set { m_androidPackgeName = value; }
	}
	
	/// <summary>
	/// Set or get the app's id (iOS).
	/// </summary>
	public string IOSAppId {
		get { return m_iosAppId; }
		set { m_iosAppId = value; }
	}
	
	/// <summary>
	/// Gets the ad textures loaded.
	/// </summary>
	public Dictionary <string, Texture2D> AdTextures {
		// Returns the live dictionary, keyed by slot id. GetString clears it on each successful
		// list refresh.
		get { return m_textures; }
	}

	public Texture2D LoadedAdTexture {
		get { return m_loadedAdTexture; }
	}

	public Slot LoadedAdInfo {
		get { return m_loadedAdInfo; }
	}
	
	#endregion
	
	#region Methods
	private bool NeedUpdate (AdSize adSize)
	{
		// Example: a request at 100 s checked at 1901 s gives 1801 > 1800, so a refresh is due.
		// Before any request, the float.MinValue check forces one.
		float elapsedTime = Time.time - m_lastRequestTime;// elapsed time
		
		// Conditions for an update to be required
		return (m_lastRequestTime == float.MinValue)
			|| (elapsedTime > REFRESH_RATE)
			|| m_lastAdSizeRequested != adSize;
	}

	string GetUrl (FileExtension feedFormat, AdSize adSize, bool isHD = false)
	{
		if (feedFormat == FileExtension.Xml)
			return FormXMLUrl (adSize, isHD);

		return FormJSONUrl (adSize, isHD);
	}

	string FormJSONUrl (AdSize adSize, bool isHD = false)
	{
		// The store and size enum values are added as integers, not joined as text; values 10 and
		// 2 would give 12, not 102.
		string adSizeCodeInURL = ((int)m_platform + (int)adSize).ToString ();
		// The extension text comes from the enum member's Description attribute, or its name if it
		// has none.
		string descriptionExtension = FileExtension.Json.GetDescription ();
		string url = m_baseUrl + adSizeCodeInURL + descriptionExtension;
		
		// Appends "/true" only for HD; the non-HD URL has no suffix.
		if (isHD)
			url += "/" + isHD.ToString ().ToLower ();
		
		return url;
	}
	
	string FormXMLUrl (AdSize adSize, bool isHD = false)
	{
		string adSizeCodeInURL = ((int)m_platform + (int)adSize).ToString ();
		string descriptionExtension = FileExtension.Xml.GetDescription ();
		string url = m_baseUrl + adSizeCodeInURL + descriptionExtension;
		
		// Unlike the JSON form, this suffix is not lowercased, so it reads "/True".
		if (isHD)
			url += "/" + isHD.ToString ();
		
		return url;
	}
	
	void PopulateContainerList (Dictionary <string, object> jsonDictionary)
	{
		if (m_containers == null)
			m_containers = new List <MELRATEC.Data.Container>();
		
		else
			m_containers.Clear ();
		
		// Each element must have slotid, updatetime, active and description. A missing key, a
		// non-integer updatetime or a non-bool active throws, and GetString takes it as a failed load.
		foreach (Dictionary <string, object> dic in ( IList )jsonDictionary ["containers"]) {
			m_containers.Add (new MELRATEC. Data. Container (dic ["slotid"].ToString (),
			                                  int.Parse (dic ["updatetime"].ToString ()),
			                                  ( bool )dic ["active"],
			                                  dic ["description"].ToString ()));
		}
	}
	
	void PopulateSlotList (Dictionary <string, object> jsonDictionary)
	{
		if (m_slots == null)
			m_slots = new List <MELRATEC.Data.Slot> ();
		
		else
			m_slots.Clear ();

		// The same rules as the container array apply to keys slotid, updatetime, active, adurl,
		// imgurl, hd, x and y. updatetime, x and y must parse as integers, and adurl is stored in
		// the base description field.
		foreach (Dictionary <string, object> dic in ( IList )jsonDictionary ["slots"]) {
			m_slots.Add (new MELRATEC.Data.Slot (dic ["slotid"].ToString (),
			                                int.Parse (dic ["updatetime"].ToString ()),
			                                ( bool )dic ["active"],
			                                dic ["adurl"].ToString (),
			                                dic ["imgurl"].ToString (),
			                                dic ["hd"].ToString (),
			                                int.Parse (dic ["x"].ToString ()),
			                                int.Parse (dic ["y"].ToString ())));
		}
		
	}
	
	private IEnumerator GetString (FileExtension feedFormat, AdSize adSize, bool isHD = false)
	{
		// Returns before any request for AdSize.None, leaving m_ready and the stored lists
		// unchanged.
		if (adSize == AdSize.None)
			yield break;

		// Cleared before the request, so waiting GetAdvert calls hold until this request ends.
		m_ready = false;
		WWW request = new WWW (GetUrl (feedFormat, adSize, isHD));
		// Recorded at the start of the request; it is both the origin of the timeout below and the
		// age that NeedUpdate measures.
		m_lastRequestTime = Time.time;
		
		// Checks once per frame. With a 10 s timeout, a request started at 50 s is abandoned at 60
		// s if it is not done.
		while (!request.isDone && Time.time - m_lastRequestTime < m_timeOutForRetrievingAdInfoInSecond)
			yield return null;
		
		// On timeout or error nothing is parsed, and the previous lists and textures are kept. A
		// list that lacks a key, or holds a value of the wrong type, keeps the slots read before it.
		if (request.isDone && request.error == null) {
			try {
				Dictionary <string, object> jsonDictionary = MiniJson.MiniJsonExtensions.dictionaryFromJson (request.text);
				// Textures are dropped with the old list, so images are downloaded again on demand for
				// the new slots.
				m_textures.Clear ();
				m_slots.Clear ();
				m_containers.Clear ();
				
				PopulateContainerList (jsonDictionary);
				PopulateSlotList (jsonDictionary);
			
				// Recorded only on success, so a failed fetch for a new size leaves NeedUpdate true
				// for that size.
				m_lastAdSizeRequested = adSize;
			} catch (Exception) {
				// A list that lacks a key, or holds a value of the wrong type, fails like an error.
			}
		}

		// Set whatever the outcome, so waiting GetAdvert calls go on. Where a failure leaves
		// NeedUpdate true for this size they stop there, and the load has failed; a failed refresh
		// of the same size goes on with the previous list.
		m_ready = true;
		if (NeedUpdate (adSize) && onAdFailedToLoad != null)
			onAdFailedToLoad (this, null);
	}
	
	#endregion
	
	#region Unity Overrides
	
	/// <summary>
	/// Awake this instance.
	/// Used for initialization of variables only.
	/// </summary>
	void Awake ()
	{
		// Destroy duplicate
		if (instanceFound) {
			// Any copy created after the first is destroyed, including copies in scenes loaded
			// later.
			Destroy (gameObject);
			return;
		}

		m_show = m_autoLoadAdvert;
		m_ready = false;
		m_advertLoaded = false;
		instanceFound = true;
		m_lastAdSizeRequested = AdSize.None;
		m_lastRequestTime = float.MinValue;
		// Created here, before Start or any GetAdvert call, because GetString clears these
		// collections without null checks.
		m_slots = new List <Slot> ();
		m_textures = new Dictionary <string, Texture2D> ();
		m_containers = new List <Container> ();

		// Survives scene loads, so the slot list and cached textures persist across scenes.
		DontDestroyOnLoad (gameObject);
		instance = this;
	}

	void Start ()
	{
		// Auto-load requests a square ad. Awake already set m_show true, so the ad is drawn as
		// soon as it loads.
		if (m_autoLoadAdvert)
			StartCoroutine (GetAdvert (AdSize.Square));
	}
	
	/// <summary>
	/// Raises the GUI event.
	/// FOR DEMONSTRATION/DEBUG ONLY !
	///   This executes an ugly IMGUI render loop to display the banners.
	///   In most cases, you should use uGUI to render the banners.
	/// </summary>
	void OnGUI ()
	{
		// Draws the last loaded texture at the top-left corner at its own pixel size.
		if (IsReady () && m_show) {// Show ad
			GUI.DrawTexture (
				new Rect (0, 0,
			        m_loadedAdTexture.width,
			        m_loadedAdTexture.height),
				m_loadedAdTexture);
		}

		if (m_showDebugButtons) {
			if (GUI.Button (new Rect (0, 50, 100, 100), "Show"))
				ShowAd ();
		
			if (GUI.Button (new Rect (110, 50, 100, 100), "Hide"))
				HideAd ();
		
			// Refresh asks for a banner, while Start asks for a square, so switching between them
			// triggers a new list download.
			if (GUI.Button (new Rect (220, 50, 100, 100), "Refresh"))
				StartCoroutine (GetAdvert (AdSize.Banner));
		}
	}
	
	#endregion
	
	#region Public Methods
	
	/// <summary>
	/// Gets a random advert.
	/// </summary>
	/// <returns>The advert.</returns>
	/// <param name="adSize">Ad size.</param>
	public IEnumerator GetAdvert (AdSize adSize = AdSize.Banner)
	{
		if (m_platform == Store.None)
			yield break;

		if (NeedUpdate (adSize)) {
			StartCoroutine (GetString (FileExtension.Json, adSize, m_isHdStream));
			while (!m_ready)
				yield return null;
			// A failed fetch for another size leaves NeedUpdate true; GetString raised OnAdFailedToLoad.
			if (NeedUpdate (adSize))
				yield break;
		}
		
		// The upper bound is exclusive, so the index runs from 0 to Count-1. An empty list gives
		// 0, which the index overload rejects.
		int random = new System.Random ().Next (0, m_slots.Count);
		// Runs as a separate coroutine, so this one ends before the image arrives; OnAdReceived
		// reports the result.
		StartCoroutine (GetAdvert (random, adSize));
	}
	
	/// <summary>
	/// Gets an advert, reloading the list if need be.
	/// </summary>
	/// <returns>The advert.</returns>
	/// <param name="index">Index.</param>
	/// <param name="adSize">Ad size.</param>
	public IEnumerator GetAdvert (int index, AdSize adSize = AdSize.Banner)
	{
		if (NeedUpdate (adSize)) {// Update required
			StartCoroutine (GetString (FileExtension.Json, adSize, m_isHdStream));

			while (!m_ready) // Wait until GetString () is completed
				yield return null;
			if (NeedUpdate (adSize))
				yield break;
		}
		
		// Checked after the refresh, because the list may have changed length.
		if (index < 0 || index > m_slots.Count - 1)// Index out of range
			yield break;
		
		// If the chosen slot's ad URL contains this app's package name or app id, ignoring case,
		// the first slot whose URL does not is used instead. On other platforms no slot is
		// skipped.
		if (Application.platform == RuntimePlatform.Android) {
			if (m_slots [index].AdUrl.ToLower ().Contains (m_androidPackgeName.ToLower ())) {
				index = m_slots.FindIndex (
					(Slot s) => !s.AdUrl.ToLower ().Contains (m_androidPackgeName.ToLower ()));
			}
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if (m_slots [index].AdUrl.ToLower ().Contains (m_iosAppId.ToLower ())) {
				index = m_slots.FindIndex (
					(Slot s) => !s.AdUrl.ToLower ().Contains (m_iosAppId.ToLower ()));
			}
		}
		
		// Besides a failed list, OnAdFailedToLoad is raised only here; the timeouts and download
		// errors below raise no event.
		if (index == -1) {// No advert other than this app's own
			if (onAdFailedToLoad != null)
				onAdFailedToLoad (this, null);
			yield break;
		}
		
		// A texture for this slot id was already downloaded for the current list, so it is used
		// without a new request.
		if (m_textures.ContainsKey (m_slots [index].SlotId)) {
			m_advertLoaded = true;
			m_loadedAdTexture = m_textures [m_slots [index].SlotId];//use texture immediatly
			m_loadedAdInfo = m_slots [index];

			if(onAdReceived != null)
				onAdReceived (this, new EventAdArgs (m_slots [index], m_loadedAdTexture));
		} else {
			m_advertLoaded = false;

			WWW request = new WWW (m_slots [index].ImgUrl);
			float currentTime = Time.time;
			
			// Uses the same per-frame timeout loop as GetString, measured from the start of the
			// image request.
			while (!request.isDone && Time.time - currentTime < m_timeOutForRetrievingImageInSecond)
				yield return null;
			
			if (request != null && request.isDone && request.error == null) {
				// Each read of request.texture makes a new texture, so it is read once.
				Texture2D texture = request.texture;
				
				// Another GetAdvert coroutine may have stored this slot while this one waited, and
				// Dictionary.Add throws on a duplicate key.
				if (!m_textures.ContainsKey (m_slots [index].SlotId))
					m_textures.Add (m_slots [index].SlotId, texture);
				
				m_advertLoaded = true;
				m_loadedAdTexture = texture;//use texture immediatly
				m_loadedAdInfo = m_slots [index];

				if(onAdReceived != null)
					onAdReceived (this, new EventAdArgs (m_slots [index], texture));
			}
		}
	}
	
	/// <summary>
	/// Gets an advert, reloading the list if need be.
	/// </summary>
	/// <returns>The advert.</returns>
	/// <param name="advertReference">Provide advert reference</param>
	/// <param name="adSize">Ad size.</param>
	public IEnumerator GetAdvert (string advertReference, AdSize adSize = AdSize.Banner)
	{
		if (NeedUpdate (adSize)) {
			StartCoroutine (GetString (FileExtension.Json, adSize, m_isHdStream));
			while (!m_ready)
				yield return null;

			if (NeedUpdate (adSize))
				yield break;
		}

		if (m_slots == null)
			yield break;
		
		// Matches the slot id exactly and is case-sensitive. The index overload's own NeedUpdate
		// check then normally finds the list fresh and skips a second fetch.
		int index = m_slots.FindIndex (
			(Slot s) => s.SlotId == advertReference);
		
		if (index != -1)
			StartCoroutine (GetAdvert (index, adSize));
		else // Advert not found
			yield break;
	}
	
	public bool IsReady ()
	{
		return m_advertLoaded;
	}

	public bool IsReady (int index)
	{
		if (index < 0 || index > m_slots.Count - 1)// Index out of range
			return false;
		
		return m_textures != null && m_textures.ContainsKey (m_slots [index].SlotId);
	}

	public bool IsReady (string advertReference)
	{
		// Keys are slot ids, so advertReference must be a SlotId whose image is already cached.
		return m_textures != null && m_textures.ContainsKey (advertReference);
	}
	
	public void ShowAd ()
	{
		// Only sets the flag: the ad appears once one is loaded, and OnAdShown is raised even if
		// none is loaded.
		m_show = true;
		
		if (onAdShown != null)
			onAdShown (this, null);
	}

	public void HideAd ()
	{
		// OnAdHidden is raised even if nothing was being drawn.
		m_show = false;
		
		if (onAdHidden != null)
			onAdHidden (this, null);
	}


	#endregion
}
