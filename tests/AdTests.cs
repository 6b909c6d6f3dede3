/*
 * In-house ads through the host and the SetupLevel scene, served by the ad service stand-in: the
 * setup screen's ad, GetAdvert by index and by reference, show and hide, IsReady, a failing feed
 * and clicking the ad in the shop.
 */
using Xunit;

public class AdTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test has its own host and IAS state.
	/// </summary>
	readonly GameRun game = new GameRun ();

	/// <summary>
	/// The IAS singleton of this run's load context, fetched by reflection and used as dynamic
	/// because its type is not one the test assembly can reference.
	/// </summary>
	dynamic Ias { get { return game.Type ("IAS").GetProperty ("Instance").GetValue (null); } }

	string Request (object advert, int size = 2)
	{
		dynamic ias = Ias;
		// AdSize is built with Enum.ToObject from the run's own type, because a test-side
		// MELRATEC.Enums.AdSize would be a different type across load contexts; the default size 2
		// is Square, and advert is either an index or a slot reference such as square1.
		string output = GameRun.Capture (() => ias.StartCoroutine (ias.GetAdvert ((dynamic)advert, (dynamic)Enum.ToObject (game.Type ("MELRATEC.Enums.AdSize"), size))));
		// The wait runs frames so the started coroutine can finish its fetch; its output is
		// appended to whatever starting the coroutine printed.
		return output + game.Do ("wait 0.02");
	}

	/// <summary>
	/// Loads the setup screen with IAS's store set to none in the inspector, so no ad is fetched.
	/// </summary>
	void OpenWithoutAds ()
	{
		// Application.LoadLevel only records the level name, so LoadPending is called to act on
		// it.
		game.Type ("UnityEngine.Application").GetMethod ("LoadLevel").Invoke (null, new object[] { "SetupLevel" });
		game.Type ("UnityEngine.Engine").GetMethod ("LoadPending").Invoke (null, null);
		game.Do ("set IAS IAS.m_platform None", "wait 0.02");
	}

	[Fact]
	public void SetupScreenShowsAFetchedAd ()
	{
		string output = game.Do ("scene SetupLevel");
		// Either of two ads can come back; the shown event names the ad's store URL and the scene
		// it was shown in.
		Assert.Matches (@"AdShown / https://play.google.com/store/apps/details\?id=com.examplestudio.(tanks|racer) - SetupLevel", output);
		Assert.Equal ("Square", game.Show ("IAS", "IAS.m_lastAdSizeRequested"));
		// The Ad object shows the same texture IAS loaded, either square1 at 120x120 or square3 at
		// 90x90.
		Assert.Matches (@"^square[13].png \((120x120|90x90)\)$", game.Show ("Ad", "GUITexture.texture"));
		Assert.Equal (game.Show ("IAS", "IAS.m_loadedAdTexture"), game.Show ("Ad", "GUITexture.texture"));
	}

	[Fact]
	public void GetAdvertSkipsTheGameItselfAndReusesCachedImages ()
	{
		game.Do ("scene SetupLevel", "set IASListener IASListener.m_debug true");
		Assert.Contains ("SlotId=square1", Request (1));
		object first = Ias.LoadedAdTexture;
		Assert.Contains ("SlotId=square3", Request (2));
		// Index 5 gives no request and no output, and the loaded texture stays square3.
		Assert.Equal ("", Request (5));
		Assert.Equal ("square3.png (90x90)", game.Show ("IAS", "IAS.m_loadedAdTexture"));
		Assert.Contains ("SlotId=square1", Request ("square1"));
		// Asking for square1 again hands back the very texture object fetched the first time.
		Assert.Same (first, Ias.LoadedAdTexture);
		Assert.Equal ("", Request ("square9"));
		// With the package name set to the studio's own, index 0 is skipped as the game itself and
		// the request fails, leaving the Ad showing square1 from the last good request.
		game.Do ("set IAS IAS.m_androidPackgeName com.examplestudio");
		Assert.Contains ("Ad failed to load", Request (0));
		Assert.Equal ("square1.png (120x120)", game.Show ("Ad", "GUITexture.texture"));
	}

	[Fact]
	public void ShowHideAndRefreshButtons ()
	{
		game.Do ("scene SetupLevel", "set IASListener IASListener.m_debug true", "set IAS IAS.m_showDebugButtons true");
		// With debug buttons on, these points hit the hide, show and refresh buttons in turn;
		// refresh asks for a banner.
		Assert.Contains ("Ad hidden", game.Do ("click 160 476"));
		Assert.Equal ("False", game.Show ("IAS", "IAS.m_show"));
		Assert.Contains ("Ad shown", game.Do ("click 50 476"));
		Assert.Equal ("True", game.Show ("IAS", "IAS.m_show"));
		game.Do ("click 270 476");
		Assert.Equal ("Banner", game.Show ("IAS", "IAS.m_lastAdSizeRequested"));
		Assert.Equal ("banner1.png (320x50)", game.Show ("Ad", "GUITexture.texture"));
	}

	[Fact]
	public void IsReadyTellsWhichImagesAreCached ()
	{
		OpenWithoutAds ();
		// No feed has been fetched yet, so nothing is ready.
		Assert.False (Ias.IsReady ());
		game.Do ("set IAS IAS.m_platform GooglePlay");
		Request (2);
		Assert.True (Ias.IsReady ());
		// Only index 2, the square3 slot just fetched, counts as ready, whether it is asked for by
		// index or by reference.
		Assert.True (Ias.IsReady (2));
		Assert.False (Ias.IsReady (0));
		Assert.False (Ias.IsReady (3));
		Assert.True (Ias.IsReady ("square3"));
		Assert.False (Ias.IsReady ("square1"));
	}

	[Fact]
	public void FailingFeedLeavesTheEarlierAdAndLists ()
	{
		game.Do ("scene SetupLevel", "set IASListener IASListener.m_debug true");
		string texture = game.Show ("IAS", "IAS.m_loadedAdTexture");
		game.Do ("set IAS IAS.m_platform AppStore");
		Assert.Contains ("Ad failed to load", Request (0, 1));
		// An answer that is no ad list fails the same way.
		game.Do ("set IAS IAS.m_platform GooglePlay", "set IAS IAS.m_baseUrl http://127.0.0.1:8642/?");
		Assert.Contains ("Ad failed to load", Request (0, 1));
		// After both failures, the size, the slot list and the texture of the last good request
		// are all kept.
		Assert.Equal ("Square", game.Show ("IAS", "IAS.m_lastAdSizeRequested"));
		Assert.Equal ("[3]", game.Show ("IAS", "IAS.m_slots"));
		Assert.Equal (texture, game.Show ("IAS", "IAS.m_loadedAdTexture"));
		Assert.Equal (texture, game.Show ("Ad", "GUITexture.texture"));
	}

	[Fact]
	public void ClickingTheAdInTheShopOpensIt ()
	{
		game.Do ("scene SetupLevel", "click ShopButton");
		// AdUrl is read before the click so it can be compared with what the click opens and logs.
		string url = (string)Ias.LoadedAdInfo.AdUrl;
		string output = game.Do ("click Ad");
		Assert.Contains ("OpenURL: " + url, output);
		Assert.Contains ("AdClicked / " + url + " - SetupLevel", output);
	}

	[Fact]
	public void ClickingTheShopAdWithNoAdOpensTheDeveloperPage ()
	{
		OpenWithoutAds ();
		string output = game.Do ("click ShopButton", "click Ad");
		// With no ad loaded, the click falls back to the developer's store page.
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=ExampleStudio", output);
	}
}
