/*
 * Drives whole stretches of play through the Game base class. Play loads the scene with extra
 * PlayerPrefs lines and starts a level, Wait and Frames advance time at 60 frames a second, Tap
 * and Click feed the pointer, and Spawn drops tagged objects onto the field. The assertions read
 * the state that the scene's singletons expose through Current and the music players found by
 * name. Where no public member exists, they read a private field by reflection. xUnit makes a new
 * instance for each test, so each test has its own prefs file, which Dispose deletes after
 * clearing the engine.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// A level's run to the boss, the way to the next level, game over, steering, backgrounds and music.
/// </summary>
public class FlowTests : Game
{
	[Fact]
	public void LevelTimeCountsThenThePreBossSceneWaitsForTheFieldAndStartsTheBoss()
	{
		Play();
		GameController.Current.levelTime = 2f;
		// The level time is cut to 2 s, so Wait(2f) (120 frames) runs it out while this enemy is
		// still on the field; the two asserts after it check that the enemy holds back both the
		// boss and the cut scene.
		GameObject enemy = Spawn("Enemy_2_2", new Vector3(0f, 0f, -300f));
		Wait(2f);
		Assert.False(MothershipFactory.Current.Activated);
		Assert.False(GameController.Current.PlayingCutScene);
		
		Object.Destroy(enemy);
		Frames(2);
		Assert.Equal(SceneType.PreBoss, CutSceneManager.Current.CurrScene);
		Assert.True(SpaceShipControl.Current.Invulnerable);
		// The first tap starts the pre-boss cut scene; the second, 1.5 s later, ends it and hands
		// over to the final boss.
		Tap(240f, 600f);
		Assert.True(GameController.Current.PlayingCutScene);
		Wait(1.5f);
		Tap(240f, 600f);
		Assert.False(GameController.Current.PlayingCutScene);
		Assert.True(MothershipFactory.Current.FinalBoss);
		Assert.True(MothershipFactory.Current.Activated);
		Assert.True(Music("bossMusicPlayer").isPlaying);
		Assert.False(SpaceShipControl.Current.Invulnerable);
	}
	
	[Fact]
	public void BeatenBossLeadsThroughScoopingAndLeavingToTheNextLevel()
	{
		Play();
		for(int i = 0; i < 3; i++)
		{
			// Three minerals and a power-up lie ahead of the ship, so the scoop has something of
			// each tag to clear within the 5 s wait.
			Spawn("Mineral", new Vector3(100f * i, 0f, -500f));
		}
		Spawn("PowerUpWeapon", new Vector3(-100f, 0f, -600f));
		GameController.Current.ScoopUpMinerals();
		Wait(5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Mineral"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("PowerUpWeapon"));
		Assert.Equal(SceneType.PostBoss, CutSceneManager.Current.CurrScene);
		Assert.NotNull(GameObject.Find("PostBoss1"));
		
		// Moving on is expected to store the new level under reachedLevel, swap in the level 2
		// clip and background, and put the ship back at the start depth.
		Tap(240f, 600f);
		Assert.Equal(2, GameController.Current.CurrLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("reachedLevel"));
		Assert.Equal("level2", GameController.Current.LevelPlayer.clip.name);
		Assert.NotNull(GameObject.Find("background2"));
		Assert.True(SpaceShipControl.Current.Activated);
		Assert.Equal(GameController.START_POS_Z, SpaceShipControl.Current.transform.position.z);
	}
	
	[Fact]
	public void AfterTheLastLevelTheWonSceneLeadsBackToLevelOneOnTheMainMenu()
	{
		// The extra prefs line starts play on level 6, which this test treats as the last level,
		// so scooping there leads to the GameWon scene instead of PostBoss.
		Play("reachedLevel=6\n");
		GameController.Current.ScoopUpMinerals();
		Wait(4f);
		Assert.Equal(SceneType.GameWon, CutSceneManager.Current.CurrScene);
		Tap(240f, 600f);
		Frames(1);
		Assert.Equal(1, GameController.Current.CurrLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("reachedLevel"));
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.False(GameController.Current.Started);
	}
	
	[Fact]
	public void GameOverPlaysItsSceneThenResetsToTheMainMenu()
	{
		Play();
		Spawn("Enemy_1_1", new Vector3(0f, 0f, -300f));
		// With no lives left, GameOver is expected to clear the spawned enemy and put the life
		// count back to 2.
		SpaceShipControl.Current.Lives = 0;
		GameController.Current.GameOver(true);
		Assert.Equal(SceneType.GameOver, CutSceneManager.Current.CurrScene);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy_1_1"));
		Assert.Equal(2, SpaceShipControl.Current.Lives);
		Wait(1f);
		Assert.True(Music("deadMusicPlayer").isPlaying);
		Tap(240f, 600f);
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.True(GameController.Current.ShowMainMenu);
		Assert.False(GameController.Current.Started);
	}
	
	[Fact]
	public void ShipFollowsThePointerButNotTheTapThatStartedPlay()
	{
		Start();
		// gameRuns is set after Start but before Play is clicked, so the run counts as a later one
		// and no intro plays.
		PlayerPrefs.SetInt("gameRuns", 1);
		Click("Play");
		Vector3 start = SpaceShipControl.Current.transform.position;
		// The tap right after Play must not move the ship; the same tap half a second later moves
		// it down and to the left of where it started.
		Tap(200f, 600f);
		Assert.Equal(start, SpaceShipControl.Current.transform.position);
		Wait(0.5f);
		Tap(200f, 600f);
		Vector3 moved = SpaceShipControl.Current.transform.position;
		Assert.True(moved.x < start.x && moved.z < start.z);
		Tap(1f, 600f);
		Assert.Equal(moved, SpaceShipControl.Current.transform.position);
	}
	
	[Fact]
	public void LevelOneToThreeTilesMoveAndRecycle()
	{
		Play("reachedLevel=2\n");
		Transform bg1 = GameObject.Find("background2").transform;
		Transform bg2 = GameObject.Find("background3").transform;
		float z = bg1.position.z;
		Frames(10);
		Assert.True(bg1.position.z > z);
		// Pushing the tile to z 446 makes it recycle on the next frame to a fixed distance behind
		// the other tile; precision 2 compares to two decimal places.
		bg1.position = new Vector3(bg1.position.x, bg1.position.y, 446f);
		Frames(1);
		Assert.Equal(bg2.position.z - 1244.757f, bg1.position.z, 2);
	}
	
	[Fact]
	public void LevelFourLandscapeAndMoonsEaseAndTurn()
	{
		Play("reachedLevel=4\n");
		// With a 4 s level, one second in lies between the background's start and end depths; the
		// landscape has not tilted by then, and it has tilted more than one degree two seconds
		// later.
		GameController.Current.levelTime = 4f;
		Transform bg = GameObject.Find("background6").transform;
		Transform moon = GameObject.Find("background4Matte").transform.Find("Moon1");
		Vector3 moonStart = moon.localPosition;
		Wait(1f);
		Assert.True(bg.position.z > GameController.Current.bgStart.z && bg.position.z < GameController.Current.bgEnd.z);
		Assert.NotEqual(moonStart.x, moon.localPosition.x);
		Assert.Equal(0f, bg.Find("Landscape").rotation.eulerAngles.x);
		Wait(2f);
		Assert.True(bg.Find("Landscape").rotation.eulerAngles.x > 1f);
	}
	
	[Fact]
	public void LevelFiveNebulasAndParallaxMove()
	{
		Play("reachedLevel=5\n");
		Transform bg = GameObject.Find("background8").transform;
		Transform parallax = GameObject.Find("background5Parallax").transform;
		Vector3 bgStart = bg.position;
		Vector3 parallaxStart = parallax.position;
		Assert.Equal(2, Nebulas());
		Wait(6f);
		// The parallax layer should cover more depth than the background in the same six seconds,
		// and new nebulas should have been added to the first two.
		Assert.True(parallax.position.z - parallaxStart.z > bg.position.z - bgStart.z);
		Assert.True(Nebulas() > 2);
	}
	
	static int Nebulas()
	{
		// GetField gives null if the private field is renamed, so this helper then fails with a
		// NullReferenceException rather than a failed assert.
		FieldInfo nebulas = typeof(GameController).GetField("nebulas", BindingFlags.NonPublic | BindingFlags.Instance);
		return ((List<GameObject>)nebulas.GetValue(GameController.Current)).Count;
	}
	
	[Fact]
	public void LevelSixTilesShowOneRandomModelEach()
	{
		Play("reachedLevel=6\n");
		Transform bg1 = GameObject.Find("background10").transform;
		Transform bg3 = GameObject.Find("background12").transform;
		Assert.Equal(1, Shown(bg1));
		bg1.position = new Vector3(bg1.position.x, bg1.position.y, 446f);
		Frames(1);
		Assert.Equal(bg3.position.z - 1244.757f, bg1.position.z, 2);
		Assert.Equal(1, Shown(bg1));
	}
	
	static int Shown(Transform tile)
	{
		int shown = 0;
		foreach(string model in new string[] { "BackgroundA", "BackgroundB", "BackgroundC" })
		{
			// A model counts as shown when its x scale is 5; Find gives null for a missing child,
			// which throws here.
			shown += tile.Find(model).localScale.x == 5f ? 1 : 0;
		}
		return shown;
	}
	
	[Fact]
	public void MusicCrossFadesMutesAndHalvesWhilePaused()
	{
		Play();
		AudioSource level = GameController.Current.LevelPlayer;
		AudioSource menu = Music("mainMenuMusicPlayer");
		// Just after Play the level music is still fading in under the menu music, and the menu
		// player is expected to stop within two seconds.
		Assert.True(level.volume > 0f && level.volume < menu.volume);
		Wait(2f);
		Assert.False(menu.isPlaying);
		Escape();
		// Pausing sets the level music to 0.2, muting it in the settings sets it to 0, and leaving
		// the pause brings it up to 1 within a second.
		Assert.Equal(0.2f, level.volume);
		Wait(1f);
		Click("Settings");
		Click("Music");
		Assert.Equal(0f, level.volume);
		Click("Music");
		Assert.Equal(0.2f, level.volume);
		Click("Back");
		Click("Exit");
		Wait(1f);
		Assert.Equal(1f, level.volume);
		// Muting and unmuting just before game over must still let the death music fade up to
		// almost full volume.
		GameController.Current.MuteMusic(true);
		GameController.Current.MuteMusic(false);
		GameController.Current.GameOver(true);
		Wait(3f);
		Assert.True(Music("deadMusicPlayer").volume > 0.9f);
	}
}
