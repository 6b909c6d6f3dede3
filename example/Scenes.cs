/*
 * The game host's scenes, built in code as Unity would load them: the setup screen (SetupLevel)
 * and a level (Level01, Level02, Level03). Each holds the objects its scripts find or name in the
 * inspector; art is a blank placeholder. The camera shows x from -8.9 to 8.9 and y from -5 to 5.
 */
using System;
using System.Reflection;
using MELRATEC;
using MELRATEC.Enums;
using UnityEngine;

public static class Scenes
{
	public static void Build (string name)
	{
		// An unknown name builds nothing, so the loaded scene holds only the objects kept by
		// DontDestroyOnLoad.
		Console.WriteLine ("scene " + name);
		if (name == "SetupLevel")
			Setup ();
		else if (name == "Level01" || name == "Level02" || name == "Level03")
			Level ();
		else
			Console.WriteLine ("no scene " + name);
	}

	/// <summary>
	/// The scale is the sprite's size in world units, 0.6 square by default. The sprite carries the
	/// object's name.
	/// </summary>
	static GameObject Obj (string name, float x, float y, GameObject parent = null, float w = 0.6f, float h = 0.6f)
	{
		GameObject o = new GameObject (name);
		o.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		o.transform.localScale = new Vector3 (w, h, 1);
		Place (o, x, y, parent);
		return o;
	}

	static GameObject Text (string name, float x, float y, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		o.AddComponent<TextMesh> ();
		// The hover pass skips objects that have neither a GUITexture nor a Renderer. This
		// Renderer lets texts receive OnMouseEnter and OnMouseExit.
		o.AddComponent<Renderer> ();
		o.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		Place (o, x, y, parent);
		return o;
	}

	/// <summary>
	/// A GUITexture, or a GUIText, at a fraction of the screen.
	/// </summary>
	static GameObject Gui (string name, float fx, float fy, bool text = false)
	{
		GameObject o = new GameObject (name);
		if (text)
			o.AddComponent<GUIText> ();
		else
			o.AddComponent<GUITexture> ().texture = Tex (name);
		// Holds screen fractions from 0 to 1, not world units, and the object gets no parent.
		o.transform.position = new Vector3 (fx, fy, 0);
		return o;
	}

	static void Place (GameObject o, float x, float y, GameObject parent)
	{
		// The parent is set first, so the position setter stores just the offset. With parent
		// Missions at (-4, 3.5), an offset of (0, -0.8) lands at (-4, 2.7).
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.position = new Vector3 (x, y, 0) + (parent == null ? new Vector3 () : parent.transform.position);
	}

	static Texture2D Tex (string name)
	{
		return new Texture2D (8, 8) { name = name };
	}

	static void AddCamera ()
	{
		GameObject cam = new GameObject ("MainCamera");
		// Sits at z -10, in front of the z = 0 plane where every scene object lies.
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
	}

	static void Setup ()
	{
		AddCamera ();
		// IAS's inspector values point it at the ad service stand-in on this machine.
		IAS ias = new GameObject ("IAS").AddComponent<IAS> ();
		// The field is private, so it is reached through reflection with NonPublic.
		typeof(IAS).GetField ("m_baseUrl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (ias, "http://127.0.0.1:8642/ad/");
		ias.Platform = Store.GooglePlay;
		ias.AndroidPackageName = "com.examplestudio.shooter";
		ias.TimeOutForRetrievingAdInfoInSecond = 10;
		ias.TimeOutForRetrievingImageInSecond = 10;
		new GameObject ("IASListener").AddComponent<IASListener> ();
		// A tiny 0.05 square sprite.
		Obj ("FakeMouse", 0, 0, null, 0.05f, 0.05f);

		GameObject setupObject = new GameObject ("Setup");
		setupObject.AddComponent<InputHandler> ();
		SetupScreenSetup setup = setupObject.AddComponent<SetupScreenSetup> ();

		Obj ("MissionsOKButton", -7, -4.4f);
		Text ("MissionsOKText", -7, -4.4f);
		// Slot i sits at y 4.5 - i, giving 3.5, 2.5 and 1.5. Its description is 0.2 below it and
		// its text 0.2 above.
		for (int i = 1; i <= 3; i++) {
			Obj ("Mission" + i + "_hitarea", -7, 4.5f - i);
			Obj ("Mission" + i + "_picture", -7.8f, 4.5f - i, null, 0.3f, 0.3f);
			Text ("Mission" + i + "_description", -7, 4.3f - i);
			Text ("Mission" + i + "_text", -7, 4.7f - i);
		}
		// Entries sit below the group's position, as the hover check wants; the first nine are on
		// screen and the rest below it until scrolled.
		GameObject missions = new GameObject ("Missions");
		missions.transform.position = new Vector3 (-4, 3.5f, 0);
		for (int i = 1; i <= 24; i++) {
			// Entry i is 0.8 i below the group: entry 1 at world y 2.7, entry 24 at y -15.7.
			float y = -0.8f * i;
			Obj ("ListMissions" + i, 0, y, missions);
			Obj ("ListMissions" + i + "_lock", 0, y, missions, 0.3f, 0.3f);
			Obj ("ListMission" + i + "_hitarea", 0, y, missions);
			Obj ("ListMission" + i + "_highlight", 0, y, missions);
			Obj ("ListMissions" + i + "_completed", 0.2f, y, missions, 0.2f, 0.2f);
		}
		Obj ("Scroller", -2.5f, 3, null, 0.3f, 0.6f);

		for (int i = 1; i <= 25; i++) {
			// Five columns. The row comes from integer division before the multiply, so Weapon7
			// gets column 1, row 1 and lands at (0.9, 2.6).
			float x = (i - 1) % 5 * 0.9f, y = 3.5f - (i - 1) / 5 * 0.9f;
			Obj ("Weapon" + i, x, y);
			Obj ("Weaponlock" + i, x, y, null, 0.3f, 0.3f);
			Obj ("WeaponPurchased" + i, x + 0.2f, y, null, 0.2f, 0.2f);
		}
		for (int i = 1; i <= 10; i++) {
			// Ranks run from x -7.8 (Rank1) to -1.5 (Rank10). Rank1 has no score text.
			Obj ("Rank" + i, -8.5f + i * 0.7f, 4.6f, null, 0.5f, 0.5f);
			Obj ("Rank" + i + "_slot", -8.5f + i * 0.7f, 4.6f, null, 0.5f, 0.5f);
			if (i > 1)
				Text ("Rank" + i + "_score", -8.5f + i * 0.7f, 4.3f);
		}
		string[] texts = { "Title3", "CoinText", "XPText", "CompletenessInfo", "MaxAllyText" };
		// Stacked 0.4 apart, from y 3.6 down to 2.0.
		for (int i = 0; i < texts.Length; i++)
			Text (texts [i], 6.5f, 3.6f - i * 0.4f);

		foreach (string name in new[] { "SelectedWeapon", "SelectedSuper" }) {
			WeaponSelectTextures t = Obj (name, name == "SelectedWeapon" ? 5.8f : 7.2f, -1, null, 1, 1).AddComponent<WeaponSelectTextures> ();
			t.Pic1 = new Sprite { name = name + "1" };
			t.Pic2 = new Sprite { name = name + "2" };
			t.Pic3 = new Sprite { name = name + "3" };
			t.Pic4 = new Sprite { name = name + "4" };
			t.Pic5 = new Sprite { name = name + "5" };
			t.Pic6 = new Sprite { name = name + "6" };
			t.Pic7 = new Sprite { name = name + "7" };
			t.Pic8 = new Sprite { name = name + "8" };
			// Set to 1 because float fields otherwise start at 0.
			t.Pic1_scale = t.Pic2_scale = t.Pic3_scale = t.Pic4_scale = 1;
			t.Pic5_scale = t.Pic6_scale = t.Pic7_scale = t.Pic8_scale = 1;
		}
		Obj ("Control1", 5.8f, -2.6f, null, 0.8f, 0.8f);
		Obj ("Control1_shadow", 5.8f, -2.6f, null, 0.8f, 0.8f);
		Obj ("Control2", 7.2f, -2.6f, null, 0.8f, 0.8f);
		Obj ("Control2_shadow", 7.2f, -2.6f, null, 0.8f, 0.8f);
		Obj ("UpgradesStartButton", 6.5f, -4, null, 2, 0.7f);
		Obj ("ShopButton", 6.5f, 4.2f, null, 1.5f, 0.6f);

		// The hint window is placed at the centre by the script; its buttons stay where they are.
		Obj ("InfoWindow", 0, 0, null, 6, 4);
		string[] hints = { "HintTitle", "HintBody", "HintBody2", "HintPreq", "HintPrice" };
		for (int i = 0; i < hints.Length; i++)
			Text (hints [i], 0, 1.5f - i * 0.5f);
		Obj ("BuyButton", -1, -3.2f, null, 1.2f, 0.6f);
		Text ("BuyButtonText", -1, -3.2f);
		Obj ("CancelButton", 1, -3.2f, null, 1.2f, 0.6f);
		Text ("CancelButtonText", 1, -3.2f);
		// Starts at the closed SelectSuperPopup's place. At 18 wide it spans x 13.25 to 31.25,
		// wholly right of the view.
		Obj ("ShadowBG", 22.25f, -1.37f, null, 18, 10);

		// The popups start at their closed places; their children are on screen when they open,
		// at (2.1, -1.4) and (-22.1, -10).
		GameObject weaponPopup = new GameObject ("SelectWeaponPopup");
		weaponPopup.transform.position = new Vector3 (30.25f, -1.37f, 0);
		for (int k = 1; k <= 8; k++)
			Obj ("W" + k, -5.7f + 0.9f * k, 0.2f, weaponPopup);
		Obj ("WPopupShadow", -2.1f, -0.9f, weaponPopup, 3, 0.6f);
		Text ("WPopupText", -2.1f, -0.9f, weaponPopup);
		GameObject superPopup = new GameObject ("SelectSuperPopup");
		superPopup.transform.position = new Vector3 (22.25f, -1.37f, 0);
		for (int k = 1; k <= 3; k++)
			Obj ("SW" + k, 19.4f + 0.9f * k, 8.8f, superPopup);
		Obj ("SWPopupShadow", 22.1f, 7.7f, superPopup, 3, 0.6f);
		Text ("SWPopupText", 22.1f, 7.7f, superPopup);

		GameObject shop = new GameObject ("Shop");
		setup.Shop = shop;
		// Handed to the script's fields directly, not looked up by name.
		setup.CheapestButton = Obj ("CheapestButton", -1.5f, 1.5f, shop, 2, 1);
		setup.MediumButton = Obj ("MediumButton", 1.5f, 1.5f, shop, 2, 1);
		setup.ExpensiveButton = Obj ("ExpensiveButton", 4.5f, 1.5f, shop, 2, 1);
		setup.BackButton = Obj ("BackButton", 4.5f, -3, shop, 2, 1);
		GameObject ad = Gui ("Ad", 0.35f, 0.02f);
		ad.AddComponent<BasicButtonScript> ();
		// The field takes the GUITexture component, not its GameObject.
		setup.Ad = ad.guiTexture;
		for (int i = 1; i <= 13; i++)
			setup.TutorialScreens.Add (Obj ("Tutorial" + i, 0, 0, null, 17, 10));
	}

	static void Level ()
	{
		AddCamera ();
		// Find sees only active objects. The camera was created active just above.
		GameObject.Find ("MainCamera").AddComponent<CameraController> ();
		new GameObject ("GUI").AddComponent<GuiSetCoordinates> ();
		string[] hud = { "LeaderPicture", "LeaderHealthBar", "GUI_MetersBack", "GUI_MetersSign", "GUI_CoinsBack", "GUI_SuperWeapon",
			"GUI_SuperWeapon_Shadow", "MissionIcon1", "MissionIcon2", "MissionIcon3", "GUI_JoyPlate", "GUI_Joystick" };
		for (int i = 0; i < hud.Length; i++)
			Gui (hud [i], 0.02f + i * 0.06f, 0.9f);
		for (int i = 1; i <= 8; i++) {
			Gui ("AllyHealthBar" + i + "_picture", 0.02f + i * 0.06f, 0.8f);
			Gui ("AllyHealthBar" + i, 0.02f + i * 0.06f, 0.78f);
		}
		Gui ("GUI_Coins", 0.8f, 0.95f, true);
		for (int i = 1; i <= 3; i++)
			Gui ("MissionText" + i, 0.8f, 0.9f - i * 0.05f, true);
		foreach (string name in new[] { "MissionCompletedText", "MissionCompletedText2", "MissionCompletedText3", "MissionCompletedText4", "MissionMoreInfo", "MissionMoreAlap" })
			Text (name, 0, 4);
		foreach (string name in new[] { "GUI_PauseBTN", "GUI_MuteBTN" }) {
			// Pause sits at x 0.9 and Mute at 0.84. Each gets four state textures.
			ButtonScripts b = Gui (name, name == "GUI_PauseBTN" ? 0.9f : 0.84f, 0.88f).AddComponent<ButtonScripts> ();
			b.BasicTexture = Tex (name + "_basic");
			b.OverTexture = Tex (name + "_over");
			b.DisabledBasicTexture = Tex (name + "_disabled");
			b.DisabledOverTexture = Tex (name + "_disabledover");
		}
		Obj ("BasicButton", -7, 3).AddComponent<BasicButtonScript> ();
		Text ("TextButton", -7, 2).AddComponent<ButtonTextScripts> ();
		Obj ("SpriteButton", -7, 1).AddComponent<SpriteButton> ();

		new GameObject ("GameController").AddComponent<GameController> ();

		GameObject leader = Obj ("Leader", 0, -3);
		leader.AddComponent<InputHandler> ();
		leader.AddComponent<Animator> ();
		LeaderAnimationHandler l = leader.AddComponent<LeaderAnimationHandler> ();
		l._Type = 1;
		l.cooldown = 0.5f;
		int[] allyTypes = { 2, 8 };
		for (int i = 1; i <= 2; i++) {
			// Ally1 at x -1.5 with type 2; Ally2 at x 1.5 with type 8.
			GameObject ally = Obj ("Ally" + i, -1.5f + (i - 1) * 3, -3.5f);
			ally.AddComponent<Animator> ();
			AllyAnimationHandler h = ally.AddComponent<AllyAnimationHandler> ();
			h._Type = allyTypes [i - 1];
			h.cooldown = 1;
		}

		int[] enemyTypes = { 1, 6, 9 };
		for (int i = 0; i < 3; i++) {
			// Named by type: Enemy1 at (-3, 3) with cooldown 1, Enemy6 at (0, 3) with 1.5, Enemy9
			// at (3, 3) with 2. Only Enemy1 gets a health bar.
			GameObject enemy = Obj ("Enemy" + enemyTypes [i], -3 + i * 3, 3);
			ManController m = enemy.AddComponent<ManController> ();
			m.Type = enemyTypes [i];
			m.cooldown = 1 + i * 0.5f;
			m.Health = 60;
			if (i == 0) {
				m.HasHealthBar = true;
				Obj ("Enemy_H_Green", 0, 0.4f, enemy, 2, 0.1f);
			}
		}

		GameObject apc = Obj ("APC", 4, 1, null, 1.5f, 1);
		APCController carrier = apc.AddComponent<APCController> ();
		carrier.Health = 100;
		carrier.HasHealthBar = true;
		// Shares the name Enemy_H_Green with Enemy1's bar. The host's lookup returns the first
		// active match, which is Enemy1's bar, created earlier.
		Obj ("Enemy_H_Green", 0, 0.7f, apc, 2, 0.1f);
		GameObject[] men = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Six crew children, 0.25 apart from x offset -0.6 to 0.65, with 10 health each.
			men [i] = Obj ("APCMan" + (i + 1), -0.6f + i * 0.25f, 0, apc, 0.2f, 0.2f);
			men [i].AddComponent<APCManController> ().Health = 10;
		}
		carrier.APCMan1 = men [0];
		carrier.APCMan2 = men [1];
		carrier.APCMan3 = men [2];
		carrier.APCMan4 = men [3];
		carrier.APCMan5 = men [4];
		carrier.APCMan6 = men [5];

		Obj ("Sniper", 6, 3).AddComponent<EnemySniperController> ().Health = 20;
		HelicopterController heli = Obj ("Helicopter", 0, 4, null, 2, 1).AddComponent<HelicopterController> ();
		heli.cooldown = 5;
		heli.cooldown2 = 3;

		GUIAllyPictues allies = new GameObject ("GUIAllyPictues").AddComponent<GUIAllyPictues> ();
		allies.AllyPicture1 = Tex ("ally1");
		allies.AllyPicture2 = Tex ("ally2");
		allies.AllyPicture3 = Tex ("ally3");
		allies.AllyPicture4 = Tex ("ally4");
		allies.AllyPicture5 = Tex ("ally5");
		allies.AllyPicture6 = Tex ("ally6");
		allies.AllyPicture7 = Tex ("ally7");
		allies.AllyPicture8 = Tex ("ally8");
		MissionPictures pictures = new GameObject ("MissionPictures").AddComponent<MissionPictures> ();
		for (int i = 1; i <= 24; i++)
			typeof(MissionPictures).GetField ("Mission" + i).SetValue (pictures, Tex ("mission" + i));
	}
}
