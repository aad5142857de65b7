/*
 * Checks the HUD and pause-menu screens during play by setting the ship's values directly and then
 * reading the drawn entries. Where and Count find what was drawn, Click taps the middle of the
 * last rect drawn under a label, and AppStore.PaysForTests decides whether a purchase completes.
 * Each test starts from Play, which begins a level on a later run. Escape, followed by a
 * one-second wait, then opens the pause menu.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The HUD during play, the pause menu, the shops, the weapon preview and purchases.
/// </summary>
public class PauseTests : Game
{
	[Fact]
	public void HudShowsTheShipAndTheLevelAndThePauseButtonPausesAndResumes()
	{
		Play();
		GameController.Current.levelTime = 10f;
		SpaceShipControl ship = SpaceShipControl.Current;
		// The ship's values are set before one frame runs, so that frame's HUD draws from them;
		// the asserts compare sizes and counts of drawn pieces.
		ship.Shields = 50f;
		ship.Lives = 4;
		ship.weaponsPoints = 4;
		ship.credits = 50;
		Frames(1);
		float ballY = Where("progressBall").y;
		float rechargeX = Where("secoWeaponRechargeBall").x;
		// Expected height of the shield bar at 50 shields, rounded like the GUI pixels and
		// compared to two decimal places.
		Assert.Equal(Mathf.Round(Screen.height * 0.33014f * 0.5f), Where("shieldBar").height, 2);
		Assert.Equal(5, Count("lifePlugAlive"));
		Assert.Equal(10, Count("mainUpgradePlug"));
		Assert.Equal(7, Count("secoUpgradePlug"));
		Assert.True(Shows("mainWeaponLevel1"));
		Assert.True(Shows("secondWeaponLevel1"));
		Wait(1f);
		// As level time passes, the progress ball moves up the screen and the recharge ball moves
		// right.
		Assert.True(Where("progressBall").y < ballY);
		Assert.True(Where("secoWeaponRechargeBall").x > rechargeX);
		
		Click("pauseButton");
		Assert.True(HUDManager.Paused);
		float time = GameController.Current.currLevelTime;
		Wait(1f);
		Assert.True(Shows("Weapons"));
		// While paused, level time is frozen; after resuming it goes on counting.
		Assert.Equal(time, GameController.Current.currLevelTime);
		Click("pauseButton");
		Wait(1f);
		Assert.False(HUDManager.Paused);
		Assert.Equal(Menu.None, HUDManager.Current.CurrMenu);
		Assert.True(GameController.Current.currLevelTime > time);
	}
	
	[Fact]
	public void PauseMenuLeadsToTheShopsWeaponsSettingsTutorialAndExit()
	{
		Play();
		Escape();
		Wait(1f);
		Click("Shields 100%");
		// Without payment, no shield pack raises the shields above 100, and the shop stays open.
		foreach(string pack in new string[] { "100 shields", "200 shields", "500 shields", "2000 shields", "10000 shields", "100000 shields" })
		{
			Click(pack);
		}
		Assert.Equal(100f, SpaceShipControl.Current.Shields);
		Assert.Equal(Menu.Shields, HUDManager.Current.CurrMenu);
		Click("Back");
		
		Click("Weapons");
		// The first weapons page is expected to show one weapon active, one activating and three
		// not reached; the second page shows five not reached.
		Assert.Equal(1, Count("rotorWeaponActive"));
		Assert.Equal(1, Count("rotorWeaponActivating"));
		Assert.Equal(3, Count("rotorWeaponNotReached"));
		Click("Next >");
		Assert.Equal(5, Count("rotorWeaponNotReached"));
		Click("< Back");
		Assert.Equal(Menu.Weapons1, HUDManager.Current.CurrMenu);
		Click("Back");
		
		Click("Settings");
		Click("Back");
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
		
		Click("Instructions");
		Wait(0.5f);
		Assert.True(Shows("instructionNumber1"));
		// Three taps step through the tutorial's pages, and leaving it returns to the pause menu,
		// not the main menu.
		for(int i = 0; i < 3; i++)
		{
			Tap(240f, 400f);
			Frames(1);
		}
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
		
		Click("Exit");
		Wait(1f);
		Assert.False(HUDManager.Paused);
		Assert.True(GameController.Current.ActivelyPlayingGame());
	}
	
	[Fact]
	public void ExitBeforeTheGameHasStartedGoesBackToTheMainMenu()
	{
		Start();
		Click("Play");
		// Escape straight after Play, before any waiting; Exit then returns to the main menu, not
		// to play.
		Escape();
		Click("Exit");
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
	}
	
	[Fact]
	public void WeaponPreviewShowsTheModelAndStateAndActivatesOrBuys()
	{
		Play();
		Escape();
		Wait(1f);
		Click("Weapons");
		Click("Missile");
		Assert.NotNull(GameObject.Find("modelRotorMissile"));
		// While the preview shows its model, the main camera is off; Back and one frame later
		// remove the model and turn the camera on again.
		Assert.False(GameController.Camera.enabled);
		Assert.True(Shows("Active"));
		Assert.True(Shows(Text.Get("PREVIEW_MISSILE")));
		Click("Back");
		Frames(1);
		Assert.Null(GameObject.Find("modelRotorMissile"));
		Assert.True(GameController.Camera.enabled);
		
		// Setting the secondary weapon to 2 makes Double Missile available, so Activate can make
		// it the weapon in use.
		SpaceShipControl.Current.CurrSecondaryWeapon = 2;
		Click("Double Missile");
		Assert.True(Shows("Available"));
		Click("Activate");
		Assert.Equal(2, SpaceShipControl.Current.GetWeaponInUse());
		Assert.True(Shows("Active"));
		Click("Back");
		
		Click("Tracking Missile");
		Assert.True(Shows("Activation progress: 0%"));
		Assert.True(Shows("rotorSecoWeaponProgressBackground"));
		Click("Back");
		Click("Next >");
		Click("Morning Star");
		Assert.True(Shows("Not next in line"));
		// Without internet, Buy shows the warning. With internet but no payment, the weapon in use
		// stays 2 and the preview stays open.
		Application.internetReachability = NetworkReachability.NotReachable;
		Click("Buy");
		Assert.True(Shows(Text.Get("NO_INTERNET")));
		Click("OK");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Click("Buy");
		Assert.Equal(2, SpaceShipControl.Current.GetWeaponInUse());
		Assert.Equal(Menu.Preview, HUDManager.Current.CurrMenu);
		Click("Back");
		Assert.Equal(Menu.Weapons2, HUDManager.Current.CurrMenu);
	}
	
	[Fact]
	public void PaidPurchasesGiveTheItemAndThankTheBuyer()
	{
		Play();
		Escape();
		Wait(1f);
		AppStore.PaysForTests = true;
		Click("Shields 100%");
		Click("500 shields");
		// The 100 shields that Play starts with plus the 500 bought give 600.
		Assert.Equal(600f, SpaceShipControl.Current.Shields);
		Assert.True(Shows("Thank you for your purchase!"));
		Click("Yippie!");
		Wait(1f);
		Assert.False(HUDManager.Paused);
		
		Escape();
		Wait(1f);
		Click("Weapons");
		Click("Next >");
		Click("Ion Laser");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Click("Buy");
		// Buying the Ion Laser both sets it as the secondary weapon and puts it in use.
		Assert.Equal(8, SpaceShipControl.Current.CurrSecondaryWeapon);
		Assert.Equal(8, SpaceShipControl.Current.GetWeaponInUse());
		Assert.Equal(Menu.ThanksForBuying, HUDManager.Current.CurrMenu);
	}
}
