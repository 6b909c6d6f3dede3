/*
 * The level's jobs, through the host: HUD layout and joystick, spawn table, enemy, carrier, sniper
 * and helicopter fire, leader and ally patterns, input flags, hover buttons and picture lists.
 */
using Xunit;

public class LevelTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own host with Level01
	/// freshly loaded by the constructor.
	/// </summary>
	readonly GameRun game = new GameRun ();

	public LevelTests ()
	{
		game.Do ("scene Level01");
	}

	[Fact]
	public void HudFollowsScreenMetersAndSuperCharge ()
	{
		// At the default 1024x576 screen the leader picture is 80 pixels; doubling the screen to
		// 2048x1152 doubles it to 160, and the coin font and the super-weapon shadow at 50 percent
		// charge are checked at that size.
		Assert.Equal ("(0, 0, 80, 80)", game.Show ("LeaderPicture", "GUITexture.pixelInset"));
		game.Do ("screen 2048 1152", "set GUI GuiSetCoordinates.TraveledMeters 345.5", "set MainCamera CameraController.SuperStatus 50", "wait 0.02");
		Assert.Equal ("(0, 0, 160, 160)", game.Show ("LeaderPicture", "GUITexture.pixelInset"));
		Assert.Equal ("46", game.Show ("GUI_Coins", "GUIText.fontSize"));
		Assert.Equal (0.6f, game.Vector ("GUI_MetersSign") [1], 3);
		Assert.Equal ("(0, 0, 164, 82)", game.Show ("GUI_SuperWeapon_Shadow", "GUITexture.pixelInset"));
	}

	[Fact]
	public void JoystickDragMovesKnobAndGivesMoveValues ()
	{
		// The drag starts at the origin and the pointer moves to 541,288, 29 pixels right of the
		// middle of the default screen; the knob moves right from its rest x of 0.055, and the
		// move values follow.
		game.Do ("set GUI GuiSetCoordinates.JoyDraggedAt 0,0,0", "set GUI GuiSetCoordinates.JoyDragged true", "mouse 541 288");
		Assert.Equal (0.0754f, game.Num ("GUI", "GuiSetCoordinates.PlayerMoveX"), 3);
		Assert.Equal (-0.03f, game.Num ("GUI", "GuiSetCoordinates.PlayerMoveY"), 3);
		Assert.Equal (0.0802f, game.Vector ("GUI_Joystick") [0], 3);
		// Ending the drag zeroes the move values, and the next frame puts the knob back at its
		// rest x.
		game.Do ("set GUI GuiSetCoordinates.JoyDragged false", "wait 0.02");
		Assert.Equal (0f, game.Num ("GUI", "GuiSetCoordinates.PlayerMoveX"));
		Assert.Equal (0.055f, game.Vector ("GUI_Joystick") [0], 3);
	}

	[Fact]
	public void SpawnTableIsBuiltInStep ()
	{
		// Show prints each list as comma-separated values, so splitting the text counts its
		// entries.
		int checkpoints = game.Show ("GameController", "GameController.CheckPointMeter").Split (',').Length;
		int spawns = game.Show ("GameController", "GameController.TriggerNum").Split (',').Length;
		Assert.True (checkpoints > 1 && spawns > 1);
		// There is one triggered flag per checkpoint, and one spawn x, spawn y and enemy type per
		// spawn entry.
		Assert.Equal (checkpoints, game.Show ("GameController", "GameController.CheckpointTriggered").Split (',').Length);
		foreach (string list in new[] { "SpawnX", "SpawnY", "EnemyType" })
			Assert.Equal (spawns, game.Show ("GameController", "GameController." + list).Split (',').Length);
	}

	[Fact]
	public void EnemyFiresEachCycleUntilDead ()
	{
		// With GameSpeed 2, Enemy1's first shot falls between 0.96 s and 1.02 s.
		game.Do ("set MainCamera CameraController.GameSpeed 2", "set Enemy9 ManController.Type 11", "wait 0.96");
		Assert.Equal ("False", game.Show ("Enemy1", "ManController.Shoot"));
		game.Do ("wait 0.06");
		Assert.Equal ("True", game.Show ("Enemy1", "ManController.Shoot"));
		// The next cycle starts at 1.1 s and takes cooldown / GameSpeed = 0.5 s.
		game.Do ("set Enemy1 ManController.Shoot false", "wait 0.5");
		Assert.Equal ("False", game.Show ("Enemy1", "ManController.Shoot"));
		game.Do ("wait 0.1");
		Assert.Equal ("True", game.Show ("Enemy1", "ManController.Shoot"));
		// Enemy9, now type 11, would first shoot at 2 s.
		foreach (string enemy in new[] { "Enemy1", "Enemy9" })
			game.Do ("set " + enemy + " ManController.Health 0", "set " + enemy + " ManController.Shoot false");
		// The 3 s wait outlasts both Enemy1's 0.5 s cycle and Enemy9's first shot at 2 s, so Shoot
		// staying false shows that zero health stops firing.
		game.Do ("wait 3");
		Assert.Equal ("False", game.Show ("Enemy1", "ManController.Shoot"));
		Assert.Equal ("False", game.Show ("Enemy9", "ManController.Shoot"));
	}

	[Fact]
	public void TypeLeftOutNeverShoots ()
	{
		// Within the same 6 s Enemy6 does fire, so the wait was long enough for a listed type to
		// shoot.
		game.Do ("set Enemy9 ManController.Type 10", "wait 6");
		Assert.Equal ("False", game.Show ("Enemy9", "ManController.Shoot"));
		Assert.Equal ("True", game.Show ("Enemy6", "ManController.Shoot"));
	}

	[Fact]
	public void HealthBarFollowsHealthCappedAndNeverNegative ()
	{
		// Health 30 gives a bar width of 1; 120 is held at the cap of 2 and -10 at the floor of
		// 0.01, so the scale never reaches zero or below.
		game.Do ("set Enemy1 ManController.Health 30", "wait 0.02");
		Assert.Equal (1f, game.Vector ("Enemy_H_Green", "scale") [0], 3);
		game.Do ("set Enemy1 ManController.Health 120", "wait 0.02");
		Assert.Equal (2f, game.Vector ("Enemy_H_Green", "scale") [0], 3);
		game.Do ("set Enemy1 ManController.Health -10", "wait 0.02");
		Assert.Equal (0.01f, game.Vector ("Enemy_H_Green", "scale") [0], 3);
	}

	[Fact]
	public void DeadCarrierKillsItsMenAndTheyStopFiring ()
	{
		// One frame after the carrier dies, all six of its men have zero health.
		game.Do ("set APC APCController.Health 0", "wait 0.02");
		for (int i = 1; i <= 6; i++) {
			Assert.Equal ("0", game.Show ("APCMan" + i, "APCManController.Health"));
			game.Do ("set APCMan" + i + " APCManController.Shoot false");
		}
		// Shoot was cleared for each man, so staying false over 9 s shows that none fires again.
		game.Do ("wait 9");
		for (int i = 1; i <= 6; i++)
			Assert.Equal ("False", game.Show ("APCMan" + i, "APCManController.Shoot"));
	}

	[Fact]
	public void SniperAndHelicopterFireOnSchedule ()
	{
		game.Do ("wait 1.04");
		Assert.Equal ("True", game.Show ("Sniper", "EnemySniperController.Shoot"));
		// Health is zeroed a frame before Shoot is cleared, so the check after 2 s sees only shots
		// fired after death.
		game.Do ("set Sniper EnemySniperController.Health 0", "wait 0.02", "set Sniper EnemySniperController.Shoot false", "wait 2");
		Assert.Equal ("False", game.Show ("Sniper", "EnemySniperController.Shoot"));
		// At 3.06 s the helicopter's main gun has fired but Shoot2 has not; by 9.06 s it has.
		Assert.Equal ("True", game.Show ("Helicopter", "HelicopterController.Shoot"));
		Assert.Equal ("False", game.Show ("Helicopter", "HelicopterController.Shoot2"));
		game.Do ("wait 6");
		Assert.Equal ("True", game.Show ("Helicopter", "HelicopterController.Shoot2"));
		// Shoot2 repeats every cooldown2 = 3 s, Shoot every cooldown = 5 s.
		game.Do ("set Helicopter HelicopterController.Shoot2 false", "wait 3");
		Assert.Equal ("True", game.Show ("Helicopter", "HelicopterController.Shoot2"));
	}

	[Fact]
	public void LeaderAndAlliesShootInTheirPatterns ()
	{
		// Leader type 1, cooldown 0.5: left at 0.5 s, right at 0.6 s. Ally1 type 2, cooldown 1:
		// left from 1.1 s, right from 1.2 s. Ally2 type 8: right at 1 s.
		game.Do ("wait 0.52");
		Assert.Equal ("True", game.Show ("Leader", "LeaderAnimationHandler.ShootLeft"));
		Assert.Equal ("False", game.Show ("Leader", "LeaderAnimationHandler.ShootRight"));
		game.Do ("wait 0.1");
		Assert.Equal ("True", game.Show ("Leader", "LeaderAnimationHandler.ShootRight"));
		// At 1.02 s Ally2's right shot at 1 s has happened, while Ally1's left shot, due from 1.1
		// s, has not.
		game.Do ("wait 0.4");
		Assert.Equal ("True", game.Show ("Ally2", "AllyAnimationHandler.ShootRight"));
		Assert.Equal ("False", game.Show ("Ally1", "AllyAnimationHandler.ShootLeft"));
		// At 1.14 s Ally1 fires left but not yet right.
		game.Do ("wait 0.12");
		Assert.Equal ("True", game.Show ("Ally1", "AllyAnimationHandler.ShootLeft"));
		Assert.Equal ("False", game.Show ("Ally1", "AllyAnimationHandler.ShootRight"));
		// Setting _died makes the next frame raise the Died trigger; Ally2, left alive, has no
		// triggers.
		game.Do ("set Leader LeaderAnimationHandler._died true", "set Ally1 AllyAnimationHandler._died true", "wait 0.02");
		Assert.Equal ("Died", game.Show ("Leader", "Animator.triggers"));
		Assert.Equal ("Died", game.Show ("Ally1", "Animator.triggers"));
		Assert.Equal ("", game.Show ("Ally2", "Animator.triggers"));
	}

	[Fact]
	public void InputGivesFlagsAndEscapeQuits ()
	{
		// A touch that begins sets M1Clicked; the touch's end clears it and sets M1Released.
		game.Do ("touch began");
		Assert.Equal ("True", game.Show ("Leader", "InputHandler.M1Clicked"));
		game.Do ("touch ended");
		Assert.Equal ("False", game.Show ("Leader", "InputHandler.M1Clicked"));
		Assert.Equal ("True", game.Show ("Leader", "InputHandler.M1Released"));
		game.Do ("click 10 10");
		Assert.Equal ("True", game.Show ("Leader", "InputHandler.M1Released"));
		// After the key command w reads as down and s as up, and one frame later w is up again.
		game.Do ("key w 0.1");
		Assert.Equal ("True", game.Show ("Leader", "InputHandler.WKeyDown"));
		Assert.Equal ("False", game.Show ("Leader", "InputHandler.SKeyDown"));
		game.Do ("wait 0.02");
		Assert.Equal ("False", game.Show ("Leader", "InputHandler.WKeyDown"));
		// Escape quits the application, after which show prints nothing.
		Assert.Contains ("Application.Quit", game.Do ("key escape"));
		Assert.Equal ("", game.Do ("show Leader"));
	}

	[Fact]
	public void HoverSwapsTexturesAndSetsOver ()
	{
		// Pointing at the pause button swaps in the over texture, and moving the pointer to 0,0
		// restores the basic one; with Disabled set, the disabled pair is used instead.
		game.Do ("point GUI_PauseBTN");
		Assert.Equal ("GUI_PauseBTN_over (8x8)", game.Show ("GUI_PauseBTN", "GUITexture.texture"));
		game.Do ("mouse 0 0");
		Assert.Equal ("GUI_PauseBTN_basic (8x8)", game.Show ("GUI_PauseBTN", "GUITexture.texture"));
		game.Do ("set GUI_PauseBTN ButtonScripts.Disabled true", "point GUI_PauseBTN");
		Assert.Equal ("GUI_PauseBTN_disabledover (8x8)", game.Show ("GUI_PauseBTN", "GUITexture.texture"));
		game.Do ("mouse 0 0");
		Assert.Equal ("GUI_PauseBTN_disabled (8x8)", game.Show ("GUI_PauseBTN", "GUITexture.texture"));
		// The other three button kinds report hovering through their Over flag.
		foreach (string[] b in new[] { new[] { "BasicButton", "BasicButtonScript" }, new[] { "TextButton", "ButtonTextScripts" }, new[] { "SpriteButton", "SpriteButton" } }) {
			game.Do ("point " + b [0]);
			Assert.Equal ("True", game.Show (b [0], b [1] + ".Over"));
			game.Do ("mouse 0 0");
			Assert.Equal ("False", game.Show (b [0], b [1] + ".Over"));
		}
	}

	[Fact]
	public void PicturesAreListedInOrder ()
	{
		Assert.Equal (string.Join (",", Enumerable.Range (1, 8).Select (i => "ally" + i + " (8x8)")), game.Show ("GUIAllyPictues", "GUIAllyPictues.AllyPictures"));
		// The expected order is numeric, so mission10 to mission24 follow mission9 instead of
		// sorting as text after mission1.
		Assert.Equal (string.Join (",", Enumerable.Range (1, 24).Select (i => "mission" + i + " (8x8)")), game.Show ("MissionPictures", "MissionPictures.MissionTextures"));
	}
}
