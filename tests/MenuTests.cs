/*
 * Walks the menus as a player would, by clicking labels that the stub GUI recorded while painting.
 * Start with firstStart true leaves out the stored language choice. Calling Start again reloads
 * the scene on the same prefs file, so the tests can check what a restart keeps. Assertions check
 * the current menu and cut scene, the drawn labels in English or Icelandic, and the audio volumes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The language pick, the main menu, settings, the tutorial, credits and quitting.
/// </summary>
public class MenuTests : Game
{
	[Fact]
	public void FirstStartPicksTheLanguageAndLaterStartsGoStraightToTheMainMenu()
	{
		Start(true);
		Assert.True(Shows("Pick a language / Veldu tungumál"));
		// The pick is stored in the prefs file; the second Start keeps that file, so Icelandic
		// still shows even though Start sets the language to English before loading.
		Click("Íslenska");
		Assert.True(Shows("Spila"));
		
		Start();
		Assert.False(Shows("Pick a language / Veldu tungumál"));
		Assert.True(Shows("Spila"));
	}
	
	[Fact]
	public void FirstPlayShowsTheIntroThenLevelOneRuns()
	{
		Start(true);
		Click("English");
		Click("Play");
		Assert.Equal(SceneType.Intro, CutSceneManager.Current.CurrScene);
		Assert.True(GameController.Current.PlayingCutScene);
		Frames(1);
		// The intro's background is drawn one frame after the scene starts, and it is gone a
		// second after the tap ends the intro and the HUD's pause button appears.
		Assert.True(Shows("background"));
		
		Tap(240f, 600f);
		Assert.True(GameController.Current.ActivelyPlayingGame());
		Wait(1f);
		Assert.True(Shows("pauseButton"));
		Assert.False(Shows("background"));
		Assert.Equal(1, GameController.Current.CurrLevel);
		Assert.True(GameController.Current.currLevelTime > 0.9f);
		Assert.Equal(GameController.START_POS_Z, SpaceShipControl.Current.transform.position.z);
	}
	
	[Fact]
	public void MainMenuOffersTheIntroFromTheSecondRunAndEmptyAreasStartTheGame()
	{
		Start();
		// On a first run, with no gameRuns stored, neither the Intro nor the Upgrade button is
		// drawn.
		Assert.False(Shows("Intro"));
		Assert.False(Shows("Upgrade"));
		// This tap hits no button, yet it starts the intro, and the intro hands over to play on
		// its own within 10.5 s.
		Tap(420f, 700f);
		Assert.Equal(SceneType.Intro, CutSceneManager.Current.CurrScene);
		Assert.Equal(Menu.None, HUDManager.Current.CurrMenu);
		Wait(10.5f);
		Assert.True(GameController.Current.ActivelyPlayingGame());
		
		// The restart reuses the prefs file, so the earlier run now counts and the Intro button is
		// drawn.
		Start();
		Click("Intro");
		Assert.Equal(SceneType.Intro, CutSceneManager.Current.CurrScene);
		Assert.True(GameController.Current.PlayingCutScene);
	}
	
	[Fact]
	public void SettingsAreKeptAcrossStartsAndBackReturnsToTheMainMenu()
	{
		Start();
		Click("Settings");
		Click("Music");
		Click("Effects");
		// Muting music zeroes the menu music player, and muting effects zeroes the controller's
		// own audio source.
		Assert.Equal(0f, Music("mainMenuMusicPlayer").volume);
		Assert.Equal(0f, GameObject.Find("GameController").GetComponent<AudioSource>().volume);
		Click("Language");
		Assert.True(Shows("Tónlist"));
		Click("Til baka");
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		
		Start();
		// Both mutes and the Icelandic language were stored, so the reloaded scene starts muted,
		// with Icelandic labels.
		Assert.Equal(0f, Music("mainMenuMusicPlayer").volume);
		Assert.Equal(0f, GameObject.Find("GameController").GetComponent<AudioSource>().volume);
		Click("Stillingar");
		Assert.Equal(4, Count("Slökkt"));
		Click("Tónlist");
		Assert.Equal(2, Count("Kveikt"));
	}
	
	[Fact]
	public void TutorialStepsThroughItsPagesAndPutsTheSceneBack()
	{
		Start();
		GameObject enemy = Spawn("Enemy_3_1", new Vector3(10f, 0f, -500f));
		Vector3 shipStart = SpaceShipControl.Current.transform.position;
		Click("Instructions");
		Frames(2);
		Assert.True(Shows("instructionNumber1"));
		Assert.True(Shows("fingerInstructions1"));
		// The tutorial moves the spawned enemy out of the way to y 999 and moves the ship on its
		// own; after the last page both are expected back where they were.
		Assert.Equal(999f, enemy.transform.position.y);
		Wait(1f);
		Assert.NotEqual(shipStart.x, SpaceShipControl.Current.transform.position.x);
		
		// The finger swings for 15 s, holds for 2 s and fires the ball, which bursts 4 s later.
		Wait(18f);
		Assert.NotNull(GameObject.Find("demoWeapon"));
		Wait(4f);
		Assert.Null(GameObject.Find("demoWeapon"));
		// The burst ball is expected to leave eight secondary warheads, all of which must be gone
		// once the tutorial closes.
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("WeaponSecondWarhead").Length);
		
		// Each tap turns a page (1, then 4, then 8); the third tap closes the tutorial.
		Tap(240f, 400f);
		Frames(1);
		Assert.True(Shows("instructionNumber4"));
		Tap(240f, 400f);
		Frames(1);
		Assert.True(Shows("instructionNumber8"));
		Tap(240f, 400f);
		Frames(1);
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.Empty(GameObject.FindGameObjectsWithTag("WeaponSecondWarhead"));
		Assert.Equal(shipStart.x, SpaceShipControl.Current.transform.position.x);
		Assert.Equal(0f, enemy.transform.position.y);
		Assert.False(SpaceShipControl.Current.DemoMode);
	}
	
	[Fact]
	public void CreditsScrollEndOnATapOrTheirEndAndFollowTheLanguage()
	{
		Start();
		Click("Credits");
		float y = Where("Game").y;
		Wait(1f);
		// Credits scroll upward, so the title's y gets smaller, and a tap anywhere ends them.
		Assert.True(Where("Game").y < y);
		Tap(10f, 10f);
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		
		Click("Settings");
		Click("Language");
		Click("Til baka");
		Click("Aðstandendur");
		Assert.True(Shows("Leikurinn"));
		// Left alone, the credits end on their own and return to the main menu within 75 s.
		Wait(75f);
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
	}
	
	[Fact]
	public void EscapeAsksToQuitOnTheMainMenuAndInPauseAndPausesDuringPlay()
	{
		Start();
		Escape();
		Click("No");
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Escape();
		Click("Yes");
		// Once Quitting is set, Frames runs no further frames, so this is the last step of that
		// run.
		Assert.True(Engine.Quitting);
		
		Play();
		Escape();
		Assert.True(HUDManager.Paused);
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
		Escape();
		// A second Escape while paused asks whether to quit, and No leaves the pause menu open.
		Assert.True(Shows("Do you want to quit the game?"));
		Click("No");
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
	}
	
	[Fact]
	public void UpgradeScreensDrawAndTheirButtonsWork()
	{
		Start();
		HUDManager.Current.SetMenu(Menu.UpgradeFromMainMenu);
		Frames(1);
		// Start leaves PaysForTests false, so Upgrade now completes no purchase and the upgrade
		// menu stays open.
		Click("Upgrade now");
		Assert.Equal(Menu.UpgradeFromMainMenu, HUDManager.Current.CurrMenu);
		Click("Back");
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		
		Play();
		Escape();
		HUDManager.Current.SetMenu(Menu.UpgradeBczSecondary);
		Wait(1f);
		Assert.True(Shows(Text.Get("PROGRESSION_BLOCKED_2")));
		Click("No");
		Wait(1f);
		Assert.False(HUDManager.Paused);
		
		Escape();
		HUDManager.Current.SetMenu(Menu.Upgrade);
		Wait(1f);
		Click("Back");
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
		HUDManager.Current.SetMenu(Menu.UpgradeBczPrimary);
		Frames(1);
		AppStore.PaysForTests = true;
		// With PaysForTests true, the same kind of purchase goes through and the thank-you menu
		// opens.
		Click("Uh, yes!");
		Assert.Equal(Menu.ThanksForBuying, HUDManager.Current.CurrMenu);
	}
}
