/*
 * Runs level progression, scrolling backgrounds and music crossfades for the whole scene. Start
 * stores this instance for Current, restores the saved level from PlayerPrefs, builds that level's
 * backgrounds and finds the seven music players under this object. Update handles Escape through
 * HUDManager, advances any crossfade, and while started and unpaused counts level time and watches
 * for the boss; FixedUpdate scrolls the backgrounds. The level flow runs through cut-scene
 * callbacks: the timer runs out, then FinalBoss; ScoopUpMinerals, then two NextLevel calls, then
 * EndLevel or EndLevelGameWon; GameOver, then RestartGameDead. Other components query the pacing,
 * bounds, font and screen helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	public const float SCREEN_WIDTH = 1000f;
	public const float SCREEN_HEIGHT = 666f;
	public const float BOSS_START_POS_Z = -1150f;

	public const int ENEMY_LAYER = 8;
	public const int WEAPON_LAYER = 9;
	
	/// <summary>
	/// Peak volume that DoMusic fades towards. MuteMusic sets it to 0, so later crossfades stay
	/// silent, and HalfMute sets it to 0.2 during a swap.
	/// </summary>
	float maxVolume = 1f;

	/// <summary>
	/// Together with UPGRADES_AT_START in CheckTimeForWeaponsUpgrade, the weapon pickup allowance
	/// grows from 1 at level start to 6 when levelTime is reached.
	/// </summary>
	const float MAX_WEAPONS_UPGRADES_PER_LEVEL = 5f;
	/// <summary>
	/// Stride into backgrounds: level n's first tile is at index (n-1)*2.
	/// </summary>
	const int NUM_BACKGROUNDS_PER_LEVEL = 2;
	
	/// <summary>
	/// Starting z of the background tiles. MoveBackground wraps tiles by the same spacing, so
	/// changing one of these means changing the wrap offset too.
	/// </summary>
	const float BG_CLOSER = -794f;
	const float BG_FARTHER = -2038.757f;
	const float BG_FARTHER_STILL = -3283.5137f;
	
	/// <summary>
	/// Assigned in Start, so Current is null until this object's Start has run.
	/// </summary>
	static GameController current;
	
	/// <summary>
	/// Static and assigned in Start. OutsideScreen depends on it.
	/// </summary>
	public static Camera Camera;
	/// <summary>
	/// Shared upper z limit of both bounds checks.
	/// </summary>
	public const float MAX_Z_POS = 220f;
	public const float START_POS_Z = -1030f;
	public static GameController Current
	{
		get{ return current; }
	}
	
	/// <summary>
	/// 1-based. It indexes levelMusic at currLevel-1 and backgrounds at (currLevel-1)*2, and is
	/// saved under "reachedLevel".
	/// </summary>
	int currLevel = 1;
	public int CurrLevel
	{
		get{ return currLevel; }
	}
	
	/// <summary>
	/// NextLevel shows the game-won scene instead of the next level once currLevel reaches this.
	/// </summary>
	int numLevels = 6;
	public int NumLevels
	{
		get{ return numLevels; }
	}
	
	bool showMainMenu = true;
	public bool ShowMainMenu
	{
		get{ return showMainMenu; }
	}
	
	/// <summary>
	/// Seconds of play before the boss phase. NextLevel adds 5% per level cleared (300, 315,
	/// 330.75…), and RestartGame does not restore it.
	/// </summary>
	public float levelTime = 300f;
	/// <summary>
	/// Advanced in Update only while started and unpaused, so it freezes during pauses and menus.
	/// </summary>
	public float currLevelTime = 0f;
	
	bool gameWon = false;
	public bool GameWon
	{
		get{ return gameWon; }
	}
	
	bool showGameOver = false;
	public bool ShowGameOver
	{
		get{ return showGameOver; }
	}
	
	bool playingCutScene = false;
	public bool PlayingCutScene
	{
		get{ return playingCutScene; }
	}
	
	/// <summary>
	/// Gates the game logic in both Update and FixedUpdate.
	/// </summary>
	public bool start;
	public bool gameMenuShowing;
	/// <summary>
	/// Set by ScoopUpMinerals. NextLevel clears it on its first call, so the pickup check in Update
	/// fires only once per level.
	/// </summary>
	bool scoopUpMinerals;
	/// <summary>
	/// Lets FixedUpdate scroll backgrounds before start is set. CheckTimeForBossCutScene sets it
	/// and FinalBoss clears it.
	/// </summary>
	bool semiStarted = false;
	public bool SemiStarted
	{
		get{ return semiStarted; }
		set{ semiStarted = value; }
	}
	
	public Language lang;
	bool aLeikinn = false;
	public bool ALeikinn
	{
		get{ return aLeikinn; }
	}
	
	public Texture2D transparentBg;
	public GameObject[] WreckPrefabs;
	
	//sounds
	public AudioClip[] enemyBeatenSounds;
	public AudioClip enemyHitShield;
	public AudioClip enemyHitRaw;
	public AudioClip enemyHitBig;
	
	AudioSource levelPlayer;
	public AudioSource LevelPlayer
	{
		get{ return levelPlayer; }
	}
	
	public AudioClip[] levelMusic;
	AudioSource bossPlayer;
	AudioSource menuPlayer;
	AudioSource introPlayer;
	AudioSource bossVictoryPlayer;
	AudioSource deadPlayer;
	public AudioSource DeadPlayer
	{
		get{ return deadPlayer; }
	}
	AudioSource victoryPlayer;
	
	/// <summary>
	/// Crossfade state: swapSource1 fades out while swapSource2 fades in, over musicSwapTime
	/// seconds.
	/// </summary>
	AudioSource swapSource1;
	AudioSource swapSource2;
	bool swappingMusic = false;
	float musicSwapTime = 5f;
	float currMusicSwapTime = 0f;
	
	public bool Started
	{
		get{ return start; }
	}
	
	/// <summary>
	/// Counted by WeaponsUpgradeReceived and reset in NextLevel. CheckTimeForWeaponsUpgrade
	/// compares it against the time-based allowance.
	/// </summary>
	float spawnedWeaponsUpgrades = 0f;
	
	public GameObject[] backgrounds;
	GameObject bg1;
	GameObject bg2;
	/// <summary>
	/// Every background object of the current level, destroyed at the start of the next load.
	/// </summary>
	List<GameObject> backgroundsArr = new List<GameObject>();
	
	/// <summary>
	/// Splits NextLevel into two phases: ship exit first, cut scene second.
	/// </summary>
	bool rotorStartLeavingEndLevel = false;
	
	/// <summary>
	/// Looked up on the first level-4 background move, then cached.
	/// </summary>
	Transform landscape;
	
	public GameObject background4Matte;
	public GameObject background5Parallax;
	public GameObject background5Nebula1;
	public GameObject background5Nebula2;
	GameObject background4MatteObj;
	/// <summary>
	/// Used only on level 5. It is null after loading any other level and recreated on demand.
	/// </summary>
	List<GameObject> nebulas = new List<GameObject>();
	/// <summary>
	/// Timer and its randomly chosen threshold for spawning the next level-5 nebula.
	/// </summary>
	float currNebulaSpawnTime;
	float nebulaSpawnTime;
	/// <summary>
	/// Level-4 start and end positions, eased over the whole level.
	/// </summary>
	public Vector3 bgStart;
	public Vector3 bgEnd;
	public Vector3 matteStart;
	public Vector3 matteEnd;
	/// <summary>
	/// Fraction of levelTime after which the level-4 landscape starts to tilt. With 0.5 and 300 s,
	/// tilting begins at 150 s and is spread over the remaining 150 s.
	/// </summary>
	public float percStartRotation = 0.5f;
	/// <summary>
	/// x is the starting angle and y the final angle, in degrees about the landscape's x axis.
	/// </summary>
	public Vector2 rotateFromTo = new Vector2(0f, 31f);
	float currLandscapeRotTime = 0f;
	Transform moon1;
	Transform moon2;
	/// <summary>
	/// Local positions inside the matte object that the two moons ease between during level 4.
	/// </summary>
	Vector3 moon1Start = new Vector3(0.7149139f, 0.01000003f, 0.9756491f);
	Vector3 moon1End = new Vector3(0.2199898f, 0.01000003f, 0.9455602f);
	Vector3 moon2Start = new Vector3(-1.005542f, 0.009999946f, -0.9722685f);
	Vector3 moon2End = new Vector3(-0.2532948f, 0.009999781f, -0.137371f);
	
	GameObject bg3;
	GameObject bg4;
	/// <summary>
	/// Distance per fixed step. Level 5 divides it per layer, level 6 doubles it, and the other
	/// levels use it as is.
	/// </summary>
	float backgroundSpeed = 1.2f;
	/// <summary>
	/// Alternates the two nebula prefabs on each level-5 spawn.
	/// </summary>
	bool lastGreen = false;
	
	//level 6 specific
	Dictionary<GameObject, Transform[]> level6BgToModel;
	
	/// <summary>
	/// Set by ScoopUpMinerals. It stops CheckTimeForBossCutScene from firing again after the boss
	/// is down.
	/// </summary>
	bool bossBeaten = false;
	/// <summary>
	/// Ensures the PreBoss scene is requested only once per level.
	/// </summary>
	bool showingBossCutScene = false;
	
	void Start()
	{
		current = this;
		ScaleParticles();
		// On the first run, level 1 is written so later reads always find the key.
		if(!PlayerPrefs.HasKey("reachedLevel"))
		{
			currLevel = 1;
			PlayerPrefs.SetInt("reachedLevel", currLevel);
		}
		else
		{
			currLevel = PlayerPrefs.GetInt("reachedLevel", 1);
		}
		
		aLeikinn = true;
		PlayerPrefs.SetInt("backgroundColor", 1);
		// This runs before Camera is assigned. LoadCurrLevelBackgrounds uses Camera.main, not the
		// static field.
		LoadCurrLevelBackgrounds();
		
		scoopUpMinerals = false;
		
		// Takes the first object tagged MainCamera. The indexer throws if no object carries that
		// tag.
		Camera = (Camera) GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent(typeof(Camera));
		
		// Each music source is a child found by name. If the child is missing, Find returns null
		// and dereferencing it throws.
		levelPlayer = (AudioSource) transform.Find("levelMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		bossPlayer = (AudioSource) transform.Find("bossMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		menuPlayer = (AudioSource) transform.Find("mainMenuMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		introPlayer = (AudioSource) transform.Find("introMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		bossVictoryPlayer = (AudioSource) transform.Find("bossVictoryMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		deadPlayer = (AudioSource) transform.Find("deadMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
		victoryPlayer = (AudioSource) transform.Find("victoryMusicPlayer").gameObject.GetComponent(typeof(AudioSource));
	}
	
	/// <summary>
	/// Calls ScaleParticles on each wreck prefab's component. Every prefab must carry
	/// WreckageParticleBehaviour, or wpb is null.
	/// </summary>
	void ScaleParticles()
	{
		foreach(GameObject particle in WreckPrefabs)
		{
			WreckageParticleBehaviour wpb = particle.GetComponent<WreckageParticleBehaviour>();
			wpb.ScaleParticles();
		}
	}
	
	/// <summary>
	/// Repeats the two assignments Start makes, to the backgroundColor preference and to aLeikinn.
	/// </summary>
	public void VaGaurinnKeyptiLeikinn()
	{
		PlayerPrefs.SetInt("backgroundColor", 1);
		aLeikinn = true;
	}
	
	/// <summary>
	/// Scrolling runs per fixed step, so Translate distances do not depend on frame rate. Before
	/// start, it scrolls only when semiStarted is set.
	/// </summary>
	void FixedUpdate () {
		if(!start)
		{
			if(semiStarted)
			{
				MoveBackground();
			}
			return;
		}
		MoveBackground();
	}
	
	void Update()
	{
		// Splash screen and Pause both lead to a quit confirmation, no menu pauses the game, and
		// every other menu ignores Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(HUDManager.Current.CurrMenu == Menu.SplashScreen)
			{
				HUDManager.Current.SetMenu(Menu.ConfirmQuitSplash);
			}else if(HUDManager.Current.CurrMenu == Menu.Pause)
			{
				HUDManager.Current.SetMenu(Menu.ConfirmQuitPause);
			}else if(HUDManager.Current.CurrMenu == Menu.None){
				HUDManager.Current.Pause(Menu.Pause);
			}
		}
		
		// Called before the pause check so crossfades finish even while paused or in menus.
		DoMusic();
		if(HUDManager.Paused)
		{
			return;
		}
		
		if(!start){ 
			return;
		}
		
		if(scoopUpMinerals)
		{
			// The threshold of 2 lets the level end without every last pickup being collected.
			if(GameObject.FindGameObjectsWithTag("PowerUpWeapon").Length <= 2 &&
				GameObject.FindGameObjectsWithTag("Mineral").Length <= 2)
			{
				NextLevel();
			}
		}
		
		currLevelTime += Time.deltaTime;
		
		CheckTimeForBossCutScene();
	}
	
	/// <summary>
	/// Tears down the previous level's objects, then builds the current level. Level 4 gets one
	/// landscape plus a matte, level 5 gets two tiles, two parallax layers and nebulas, level 6 and
	/// above get three tiles plus a centerpiece, and the others get two tiles. Each case sets its
	/// own camera far clip plane.
	/// </summary>
	void LoadCurrLevelBackgrounds()
	{
		if(backgroundsArr != null)
		{
			foreach(GameObject backgroundToDestroy in backgroundsArr)
			{
				GameObject.Destroy(backgroundToDestroy);
			}
		}
		
		if(nebulas == null)
		{
			nebulas = new List<GameObject>();
		}
		if(background4MatteObj != null)
		{
			GameObject.Destroy(background4MatteObj);
		}
		foreach(GameObject nebula in nebulas)
		{
			if(nebula != null)
			{
				GameObject.Destroy(nebula);
			}
		}
		// nebulas is left null here. Only level 5 recreates it, and the null check above restores
		// it before the next teardown loop.
		nebulas.Clear();
		nebulas = null;
		
		// Example: level 3 gives 4, so tiles come from backgrounds[4] and backgrounds[5].
		int preBg1Idx = (currLevel-1) * NUM_BACKGROUNDS_PER_LEVEL;
		
		Quaternion rotBg = new Quaternion();
		rotBg.eulerAngles = new Vector3(0f, 0f, 0f);
		if(currLevel == 4)
		{
			Vector3 pos1 = new Vector3(83.22307f, -2963.417f, -1753.349f);
			bg1 = (GameObject) Instantiate(backgrounds[preBg1Idx], pos1, rotBg);
			// Compares height to width. A 1920x1080 landscape screen gives 0.5625 and is stretched
			// on x; a 1080x1920 portrait screen gives 1.78 and is not.
			if((float) Screen.height/(float) Screen.width <= 1.5f){
				bg1.transform.localScale = new Vector3(1.194659f, 1f, 1f) ;
			}
			
			backgroundsArr.Clear();
			backgroundsArr.Add(bg1);
			background4MatteObj = (GameObject) Instantiate(background4Matte, matteStart, Quaternion.Euler(38.43308f, 0f, 0f));
			// Restarts the landscape tilt clock for this run of level 4.
			currLandscapeRotTime = 0f;
			
			Camera.main.farClipPlane = 5000f;
		}else if(currLevel == 5)
		{
			nebulas = new List<GameObject>();
			// The integer overload of Random.Range excludes its maximum. This nebula lands at
			// whole-number x from -100 to 99 and z from -500 to -301.
			GameObject firstNebula = (GameObject) Instantiate(background5Nebula1, new Vector3(UnityEngine.Random.Range(-100, 100), -16f, UnityEngine.Random.Range(-500, -300)), Quaternion.Euler(0f, 0f, 0f));
			float angle = UnityEngine.Random.Range(0, 360);
			firstNebula.transform.Find("Nebula").rotation = Quaternion.Euler(0f, angle, 0f);
			nebulas.Add(firstNebula);
			GameObject secondNebula = (GameObject) Instantiate(background5Nebula2, new Vector3(UnityEngine.Random.Range(-100, 100), -16f, UnityEngine.Random.Range(-200, 0)), Quaternion.Euler(0f, 0f, 0f));
			angle = UnityEngine.Random.Range(0, 360);
			secondNebula.transform.Find("Nebula").rotation = Quaternion.Euler(0f, angle, 0f);
			nebulas.Add(secondNebula);
			// The first spawn interval is 2 to 5 seconds, a whole number because the integer
			// overload is used.
			nebulaSpawnTime = UnityEngine.Random.Range(2, 6);
			
			Vector3 pos1 = new Vector3(83.22307f, 74.93365f, BG_CLOSER);
			Vector3 pos2 = new Vector3(83.22307f, 74.93365f, BG_FARTHER);
			Vector3 pos3 = new Vector3(83.22307f, 120f, BG_CLOSER);
			Vector3 pos4 = new Vector3(83.22307f, 120f, BG_FARTHER);
			
			bg1 = (GameObject) Instantiate(backgrounds[preBg1Idx], pos1, rotBg);
			bg2 = (GameObject) Instantiate(backgrounds[preBg1Idx+1], pos2, rotBg);
			
			bg3 = (GameObject) Instantiate(background5Parallax, pos3, rotBg);
			bg4 = (GameObject) Instantiate(background5Parallax, pos4, rotBg);
			
			backgroundsArr.Clear();
			backgroundsArr.Add(bg1);
			backgroundsArr.Add(bg2);
			backgroundsArr.Add(bg3);
			backgroundsArr.Add(bg4);
			
			Camera.main.farClipPlane = 2360f;
		}else if(currLevel >= 6)
		{
			Vector3 pos1 = new Vector3(83.22307f, 74.93365f, BG_CLOSER);
			Vector3 pos2 = new Vector3(83.22307f, 74.93365f, BG_FARTHER);
			Vector3 pos3 = new Vector3(83.22307f, 74.93365f, BG_FARTHER_STILL);
			Vector3 pos4 = new Vector3(194.639f, 300f, -1498.467f);
			// For level 6, preBg1Idx is 10, so tiles come from indices 10 to 12, and the
			// centerpiece comes from the fixed index 8.
			bg1 = (GameObject) Instantiate(backgrounds[preBg1Idx], pos1, rotBg);
			bg2 = (GameObject) Instantiate(backgrounds[preBg1Idx+1], pos2, rotBg);
			bg3 = (GameObject) Instantiate(backgrounds[preBg1Idx+2], pos3, rotBg);
			//centerpiece
			GameObject cenPiece = (GameObject) Instantiate(backgrounds[8], pos4, rotBg);
			cenPiece.transform.localScale = new Vector3(2.197647f, 2.197647f, 2.197647f);
			
			backgroundsArr.Clear();
			backgroundsArr.Add(bg1);
			backgroundsArr.Add(bg2);
			backgroundsArr.Add(bg3);
			backgroundsArr.Add(cenPiece);
			
			// Rebuilt on each level-6 load. Each tile's three variant children are found by name,
			// and one is shown immediately.
			level6BgToModel = new Dictionary<GameObject, Transform[]>();
			level6BgToModel[bg1] = new Transform[3];
			level6BgToModel[bg1][0] = bg1.transform.Find("BackgroundA");
			level6BgToModel[bg1][1] = bg1.transform.Find("BackgroundB");
			level6BgToModel[bg1][2] = bg1.transform.Find("BackgroundC");
			DispLevel6BG(bg1);
			
			level6BgToModel[bg2] = new Transform[3];
			level6BgToModel[bg2][0] = bg2.transform.Find("BackgroundA");
			level6BgToModel[bg2][1] = bg2.transform.Find("BackgroundB");
			level6BgToModel[bg2][2] = bg2.transform.Find("BackgroundC");
			DispLevel6BG(bg2);
			
			level6BgToModel[bg3] = new Transform[3];
			level6BgToModel[bg3][0] = bg3.transform.Find("BackgroundA");
			level6BgToModel[bg3][1] = bg3.transform.Find("BackgroundB");
			level6BgToModel[bg3][2] = bg3.transform.Find("BackgroundC");
			DispLevel6BG(bg3);
			
			Camera.main.farClipPlane = 1760f;
		}else{
			Vector3 pos1 = new Vector3(83.22307f, 74.93365f, BG_CLOSER);
			Vector3 pos2 = new Vector3(83.22307f, 74.93365f, BG_FARTHER);
			bg1 = (GameObject) Instantiate(backgrounds[preBg1Idx], pos1, rotBg);
			bg2 = (GameObject) Instantiate(backgrounds[preBg1Idx+1], pos2, rotBg);
			
			backgroundsArr.Clear();
			backgroundsArr.Add(bg1);
			backgroundsArr.Add(bg2);
			
			Camera.main.farClipPlane = 1360f;
		}
	}
	
	/// <summary>
	/// Computes 1 - 2^(-10p). p=0 gives 0, p=0.5 gives 0.96875 and p=1 gives about 0.999, so eased
	/// values stop just short of their end.
	/// </summary>
	float ExponentialEaseOut(float perc)
	{
		return (-Mathf.Pow(2.0f, (-10.0f * perc) ) + 1.0f );
	}
	
	/// <summary>
	/// Each axis is lerped with the same eased fraction, so all three components arrive together.
	/// </summary>
	Vector3 ExponentialEaseOutV3(Vector3 start, Vector3 end, float perc)
	{
		float x = Mathf.Lerp(start.x, end.x, ExponentialEaseOut(perc));
		float y = Mathf.Lerp(start.y, end.y, ExponentialEaseOut(perc));
		float z = Mathf.Lerp(start.z, end.z, ExponentialEaseOut(perc));
		return new Vector3(x,y,z);
	}
	
	void MoveBackground()
	{
		if(currLevel == 5)
		{
			// Layer speeds per step: tiles 0.4, parallax layers 0.6 and nebulas 0.8, so nearer
			// layers move faster.
			bg1.transform.Translate(0, 0, backgroundSpeed/3f);
			bg2.transform.Translate(0, 0, backgroundSpeed/3f);
			
			bg3.transform.Translate(0, 0, backgroundSpeed/2f);
			bg4.transform.Translate(0, 0, backgroundSpeed/2f);
			
			foreach(GameObject nebula in nebulas)
			{
				if(nebula != null)
				{
					nebula.transform.Translate(0, 0, backgroundSpeed/1.5f);
				}
			}
			// Inside FixedUpdate, Time.deltaTime is the fixed step length, so this timer counts
			// seconds.
			currNebulaSpawnTime += Time.deltaTime;
			if(currNebulaSpawnTime > nebulaSpawnTime)
			{
				GameObject toUse = background5Nebula1;
				if(lastGreen)
				{
					toUse = background5Nebula2;
				}
				lastGreen = !lastGreen;
				// New nebulas enter at z -1500 with a random x from -300 to 299. The next interval
				// is 5 to 9 seconds.
				GameObject newNebula = (GameObject) Instantiate(toUse, new Vector3(UnityEngine.Random.Range(-300, 300), -16f, -1500f), Quaternion.Euler(0f, 0f, 0f));
				float angle = UnityEngine.Random.Range(0, 360);
				newNebula.transform.Find("Nebula").rotation = Quaternion.Euler(0f, angle, 0f);
				nebulas.Add(newNebula);
				currNebulaSpawnTime = 0f;
				nebulaSpawnTime = UnityEngine.Random.Range(5, 10);
			}
			
			//When to body moves forward
			if (bg1.transform.position.z > 390) {
				// Level 5 recycling: once a background passes z 390 it jumps behind its partner by
				// 1244.757, the spacing between BG_CLOSER and BG_FARTHER (-794 to -2038.757), so
				// the two tiles keep chaining without a gap.
				bg1.transform.position = new Vector3 (bg2.transform.position.x, bg2.transform.position.y, bg2.transform.position.z - 1244.757f);
			}
			if (bg2.transform.position.z > 390) {
				bg2.transform.position = new Vector3 (bg2.transform.position.x, bg2.transform.position.y, bg1.transform.position.z - 1244.757f);
			}
			
			if(bg3.transform.position.z > 390)
			{
				bg3.transform.position = new Vector3(bg4.transform.position.x, bg4.transform.position.y, bg4.transform.position.z - 1244.757f);
			}
			if(bg4.transform.position.z > 390)
			{
				bg4.transform.position = new Vector3(bg4.transform.position.x, bg4.transform.position.y, bg3.transform.position.z - 1244.757f);
			}
			
			foreach(GameObject nebula in nebulas)
			{
				if(nebula == null)
				{
					continue;
				}
				// Nebulas past z 445 are destroyed but stay in the list. Unity compares destroyed
				// objects equal to null, which is what the null checks skip.
				if(nebula.transform.position.z > 445)
				{
					GameObject.Destroy(nebula);
				}
			}
		}else if(currLevel == 4)
		{
			// After levelTime, level 4 holds its final positions and tilt.
			if(currLevelTime > levelTime)
			{
				//nothing is tranlating anymore
				return;
			}
			if(landscape == null)
			{
				landscape = bg1.transform.Find("Landscape");
				moon1 = background4MatteObj.transform.Find("Moon1");
				moon2 = background4MatteObj.transform.Find("Moon2");
			}
			
			// currLevelTime/levelTime runs from 0 to 1 across the level. Because it is updated in
			// Update, it stays fixed while paused.
			moon1.localPosition = ExponentialEaseOutV3(moon1Start, moon1End, currLevelTime/levelTime);
			moon2.localPosition = ExponentialEaseOutV3(moon2Start, moon2End, currLevelTime/levelTime);
			
			Vector3 newBgPos = ExponentialEaseOutV3(bgStart, bgEnd, currLevelTime/levelTime);
			Vector3 newMattePos = ExponentialEaseOutV3(matteStart, matteEnd, currLevelTime/levelTime);
			
			bg1.transform.position = newBgPos;
			background4MatteObj.transform.position = newMattePos;
			
			//rotate landscape if we are beyond some percent
			if(currLevelTime > levelTime*percStartRotation)
			{
				// Example: with levelTime 300 and percStartRotation 0.5 the denominator is 150.
				// After 75 s of tilting the fraction is 0.5, which eases to 0.96875, giving an
				// angle of 31*0.96875 ≈ 30.0.
				float currRotPerc = currLandscapeRotTime/(levelTime - (levelTime*percStartRotation));
				
				float currAngleToSet = Mathf.Lerp(rotateFromTo.x, rotateFromTo.y, ExponentialEaseOut(currRotPerc));
				
				Vector3 angleToRot = new Vector3(0.05f, 0f, 0f);
				// Rotates in 0.05° steps until the target angle is reached, so the landscape only
				// tilts forward and never back.
				while(landscape.rotation.eulerAngles.x < currAngleToSet)
				{
					landscape.Rotate(angleToRot);
				}
				if(!HUDManager.Paused)
				{
					currLandscapeRotTime += Time.deltaTime;
				}
			}
		}else if(currLevel >= 6)
		{
			if(bg1 != null)
			{
				// Level 6 tiles move at twice backgroundSpeed, 2.4 per step.
				bg1.transform.Translate(0, 0, backgroundSpeed*2f);
			}
			if(bg2 != null)
			{
				bg2.transform.Translate(0, 0, backgroundSpeed*2f);
			}
			
			if(bg3 != null)
			{
				bg3.transform.Translate(0, 0, backgroundSpeed*2f);
			}
			
			if(bg1 != null)
			{
				//When to body moves forward
				if (bg1.transform.position.z > 445) {
					// Level 6 cycles three tiles; bg1 goes behind bg3, the farthest one, so the
					// ring order stays bg1, bg2, bg3. The last of the three, at BG_FARTHER_STILL
					// (-3283.5137), sits 1244.757 behind BG_FARTHER.
					bg1.transform.position = new Vector3 (bg2.transform.position.x, bg2.transform.position.y, bg3.transform.position.z - 1244.757f);
					// Each wrapped tile picks a fresh random variant, so the repeating tiles vary.
					DispLevel6BG(bg1);
				}
			}
			
			if(bg2 != null)
			{
				if (bg2.transform.position.z > 445) {
					bg2.transform.position = new Vector3 (bg2.transform.position.x, bg2.transform.position.y, bg1.transform.position.z - 1244.757f);
					DispLevel6BG(bg2);
				}
			}
			
			if(bg3 != null)
			{
				if (bg3.transform.position.z > 445) {
					bg3.transform.position = new Vector3 (bg3.transform.position.x, bg3.transform.position.y, bg2.transform.position.z - 1244.757f);
					DispLevel6BG(bg3);
				}
			}
		}else{
			if(bg1 != null)
			{
				// Levels 1 to 3 move both tiles at the base speed and wrap each one behind its
				// partner once it passes z 445.
				bg1.transform.Translate(0, 0, backgroundSpeed);
			}
			if(bg2 != null)
			{
				bg2.transform.Translate(0, 0, backgroundSpeed);
			}
			if(bg1 != null)
			{
				//When to body moves forward
				if (bg1.transform.position.z > 445) {
					bg1.transform.position = new Vector3 (bg2.transform.position.x, bg2.transform.position.y, bg2.transform.position.z - 1244.757f);
				}
			}
			if(bg2 != null)
			{
				if(bg2.transform.position.z > 445)
				{
					bg2.transform.position = new Vector3(bg2.transform.position.x, bg2.transform.position.y, bg1.transform.position.z - 1244.757f);
				}
			}
		}
	}
	
	/// <summary>
	/// Shows one random variant (index 0 to 2) of a level-6 tile at scale 5 and hides the others by
	/// scaling them to 0. Missing children are skipped but still counted, so idx always maps to the
	/// same slot.
	/// </summary>
	void DispLevel6BG(GameObject bg)
	{
		if(bg == null)
		{
			if(level6BgToModel.ContainsKey(bg))
			{
				level6BgToModel.Remove(bg);
			}
			return;
		}
		int idx = UnityEngine.Random.Range(0, 3);
		int count = 0;
		foreach(Transform model in level6BgToModel[bg])
		{
			if(model != null)
			{
				if(count == idx)
				{
					model.localScale = new Vector3(5f, 5f, 5f);
				}else{
					model.localScale = new Vector3(0f, 0f, 0f);
				}
				
			}
			count++;
		}
	}
	
	/// <summary>
	/// Starts a crossfade. If one is already running, both of its sources are stopped first, so an
	/// interrupted fade leaves neither old track playing.
	/// </summary>
	void SwapMusic(AudioSource source1, AudioSource source2, float time)
	{
		if(swappingMusic)
		{
			if(swapSource1 != null)
			{
				swapSource1.Stop();
			}
			if(swapSource2 != null)
			{
				swapSource2.Stop();
			}
		}
		swappingMusic = true;
		swapSource1 = source1;
		swapSource2 = source2;
		musicSwapTime = time;
		currMusicSwapTime = 0f;
	}
	
	/// <summary>
	/// Linear crossfade. Volumes are computed before the timer advances, so the first frame gives 1
	/// and 0. At 1.5 s of a 3 s swap both are 0.5. On completion source1 is forced to 0 and
	/// stopped, and source2 keeps its last computed volume.
	/// </summary>
	void DoMusic()
	{
		if(swappingMusic)
		{
			float newVol1 = 0;
			float newVol2 = 0;
			float startVol1 = maxVolume;
			float endVol1 = 0f;
			float startVol2 = 0f;
			float endVol2 = maxVolume;
			
			newVol1 = Mathf.Lerp(startVol1, endVol1, currMusicSwapTime/musicSwapTime);
			newVol2 = Mathf.Lerp(startVol2, endVol2, currMusicSwapTime/musicSwapTime);
			currMusicSwapTime += Time.deltaTime;
			if(currMusicSwapTime >= musicSwapTime)
			{
				newVol1 = 0;
				swappingMusic = false;
				currMusicSwapTime = 0f;
			}
			swapSource1.volume = newVol1;
			swapSource2.volume = newVol2;
			// A source starts only once its volume is above 0. When maxVolume is 0, both volumes
			// are 0 and both sources are stopped.
			if(!swapSource1.isPlaying && newVol1 > 0)
			{
				swapSource1.Play();
			}
			if(!swapSource2.isPlaying && newVol2 > 0)
			{
				swapSource2.Play();
			}
			if(newVol1 == 0)
			{
				swapSource1.Stop();
			}
			if(newVol2 == 0)
			{
				swapSource2.Stop();
			}
		}
	}
	
	/// <summary>
	/// Muting zeroes three players and maxVolume. Unmuting restores volume only on players that are
	/// currently playing; during a swap it sets only maxVolume and leaves DoMusic to apply it.
	/// </summary>
	public void MuteMusic(bool mute)
	{
		if(mute)
		{
			maxVolume = 0f;
			bossPlayer.volume = 0f;
			levelPlayer.volume = 0f;
			menuPlayer.volume = 0f;
		}else{
			if(swappingMusic)
			{
				maxVolume = 1f;
			}else{
				maxVolume = 1f;
				if(bossPlayer.isPlaying)
				{
					bossPlayer.volume = 1f;
				}
				if(levelPlayer.isPlaying)
				{
					levelPlayer.volume = 1f;
				}
				if(menuPlayer.isPlaying)
				{
					menuPlayer.volume = 1f;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the volume of this object's own AudioSource, which is separate from the music players.
	/// </summary>
	public void MuteEffects(bool mute)
	{
		if(mute)
		{
			audio.volume = 0f;
		}else{
			audio.volume = 1f;
		}
	}
	
	/// <summary>
	/// During a swap only maxVolume changes, to 0.2 or 1. Otherwise it picks the boss track after
	/// levelTime, the level track while actively playing, and the menu track in any other state,
	/// sets its volume and starts it if stopped. The menu stays at full volume either way.
	/// </summary>
	public void HalfMute(bool halfMute)
	{
		if(halfMute)
		{
			if(swappingMusic)
			{
				maxVolume = 0.2f;
			}else{
				maxVolume = 1f;
				if(currLevelTime > levelTime)
				{
					bossPlayer.volume = 0.2f;
					if(!bossPlayer.isPlaying)
					{
						bossPlayer.Play();
					}
				}else if(ActivelyPlayingGame()){
					levelPlayer.volume = 0.2f;
					if(!levelPlayer.isPlaying)
					{
						levelPlayer.Play();
					}
				}else{
					menuPlayer.volume = 1f;
					if(!menuPlayer.isPlaying)
					{
						menuPlayer.Play();
					}
				}
			}
		}else{
			if(swappingMusic)
			{
				maxVolume = 1f;
			}else{
				maxVolume = 1f;
				if(currLevelTime > levelTime)
				{
					bossPlayer.volume = 1f;
					if(!bossPlayer.isPlaying)
					{
						bossPlayer.Play();
					}
				}else if(ActivelyPlayingGame()){
					levelPlayer.volume = 1f;
					if(!levelPlayer.isPlaying)
					{
						levelPlayer.Play();
					}
				}else{
					menuPlayer.volume = 1f;
					if(!menuPlayer.isPlaying)
					{
						menuPlayer.Play();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Allowed only when no shield pickup exists. In the last 5% of the level, any shield below
	/// full qualifies; otherwise the shield must be at or below 55%. For example, 0.6 returns false
	/// and 0.5 returns true mid-level.
	/// </summary>
	public bool CheckTimeForShieldBoost()
	{
		if(GameObject.FindGameObjectsWithTag("PowerUpShield").Length > 0)
		{
			return false;
		}
		
		if(currLevelTime/levelTime >= 0.95f && SpaceShipControl.Current.GetShieldPerc() < 1)
		{
			return true;
		}else if(SpaceShipControl.Current.GetShieldPerc() > 0.55f)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Example: levelTime 300 at 120 s gives 0.4*5+1 = 3, so with 2 already spawned another is
	/// allowed. Levels 1 to 5 refuse it once the main weapon level exceeds 1, 3, 4, 5 or 6
	/// respectively; level 6 has no cap.
	/// </summary>
	public bool CheckTimeForWeaponsUpgrade()
	{
		if(GameObject.FindGameObjectsWithTag("PowerUpWeapon").Length > 0)
		{
			return false;
		}
		const float UPGRADES_AT_START = 1f;
		float currTimePerc = currLevelTime/levelTime;
		float maxToDisp = currTimePerc*MAX_WEAPONS_UPGRADES_PER_LEVEL + UPGRADES_AT_START;
		if(spawnedWeaponsUpgrades < maxToDisp)
		{
			//first ensure we actually need an update
			if(currLevel == 1 && SpaceShipControl.Current.currMainWeaponLevel > 1){
				return false;
			}else if(currLevel == 2 && SpaceShipControl.Current.currMainWeaponLevel > 3){
				return false;
			}else if(currLevel == 3 && SpaceShipControl.Current.currMainWeaponLevel > 4){
				return false;
			}else if(currLevel == 4 && SpaceShipControl.Current.currMainWeaponLevel > 5){
				return false;
			}else if(currLevel == 5 && SpaceShipControl.Current.currMainWeaponLevel > 6){
				return false;
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Mineral multiplier, never above 1, where the first matching branch wins. Above the level's
	/// cap it is 0.25 per excess level: on level 2, secondary 5 gives 0.25^2 = 0.0625. Below the
	/// level's floor it is 1.3 to a negative power: on level 3, secondary 1 gives 1.3^-2 ≈ 0.59.
	/// </summary>
	public float GetMineralDampen()
	{
		float currDampen = 1f;
		if(currLevel == 1 && SpaceShipControl.Current.CurrSecondaryWeapon > 1)
		{
			currDampen = Mathf.Pow(0.25f, SpaceShipControl.Current.CurrSecondaryWeapon - 1);
		}else if(currLevel == 2 && SpaceShipControl.Current.CurrSecondaryWeapon > 3)
		{
			currDampen = Mathf.Pow(0.25f, SpaceShipControl.Current.CurrSecondaryWeapon - 3);
		}else if(currLevel == 3 && SpaceShipControl.Current.CurrSecondaryWeapon > 4)
		{
			currDampen = Mathf.Pow(0.25f, SpaceShipControl.Current.CurrSecondaryWeapon - 4);
		}else if(currLevel == 4 && SpaceShipControl.Current.CurrSecondaryWeapon > 5)
		{
			currDampen = Mathf.Pow(0.25f, SpaceShipControl.Current.CurrSecondaryWeapon - 5);
		}else if(currLevel == 5 && SpaceShipControl.Current.CurrSecondaryWeapon > 6)
		{
			currDampen = Mathf.Pow(0.25f, SpaceShipControl.Current.CurrSecondaryWeapon - 6);
		}else if(currLevel == 2 && SpaceShipControl.Current.CurrSecondaryWeapon < 2)
		{
			currDampen = Mathf.Pow(1.3f, SpaceShipControl.Current.CurrSecondaryWeapon - 2);
		}else if(currLevel == 3 && SpaceShipControl.Current.CurrSecondaryWeapon < 3)
		{
			currDampen = Mathf.Pow(1.3f, SpaceShipControl.Current.CurrSecondaryWeapon - 3);
		}else if(currLevel == 4 && SpaceShipControl.Current.CurrSecondaryWeapon < 4)
		{
			currDampen = Mathf.Pow(1.3f, SpaceShipControl.Current.CurrSecondaryWeapon - 4);
		}else if(currLevel == 5 && SpaceShipControl.Current.CurrSecondaryWeapon < 5)
		{
			currDampen = Mathf.Pow(1.3f, SpaceShipControl.Current.CurrSecondaryWeapon - 5);
		}else if(currLevel == 6 && SpaceShipControl.Current.CurrSecondaryWeapon < 6)
		{
			currDampen = Mathf.Pow(1.3f, SpaceShipControl.Current.CurrSecondaryWeapon - 6);
		}
		return currDampen;
	}
	
	/// <summary>
	/// Counts toward the allowance in CheckTimeForWeaponsUpgrade.
	/// </summary>
	public void WeaponsUpgradeReceived()
	{
		spawnedWeaponsUpgrades++;
	}
	
	/// <summary>
	/// Arms the pickup check in Update and marks the boss as beaten, so the boss cut scene cannot
	/// trigger again.
	/// </summary>
	public void ScoopUpMinerals()
	{
		scoopUpMinerals = true;
		bossBeaten = true;
		SpaceShipControl.Current.ScoopingUpMinerals();
	}
	
	/// <summary>
	/// The first call sends the ship off, raises levelTime by 5% and clears the upgrade count. A
	/// second call, once rotorStartLeavingEndLevel is set, plays the post-boss scene, or the
	/// game-won scene on the last level, and halts both the factory and the ship.
	/// </summary>
	public void NextLevel()
	{
		if(!rotorStartLeavingEndLevel)
		{
			scoopUpMinerals = false;
			levelTime += (levelTime*0.05f); //increase level time by 5%
			SpaceShipControl.Current.ExitSceneAfterLevelVictory();
			rotorStartLeavingEndLevel = true;
			spawnedWeaponsUpgrades = 0;
		}else{
			//have first cut screen
			if(currLevel >= numLevels)
			{
				EndLevelGameWon();
			}else{
				SwapMusic(bossPlayer, bossVictoryPlayer, 3f);
				CutSceneManager.Current.PlayScene(SceneType.PostBoss, EndLevel);
			}
			
			//pause the game turn off boss generation
			MothershipFactory.Current.Activated = false;
			playingCutScene = true;
			SpaceShipControl.Current.Activated = false;
		}
	}
	
	void EndLevelGameWon()
	{
		SwapMusic(bossPlayer, victoryPlayer, 3f);
		CutSceneManager.Current.PlayScene(SceneType.GameWon, RestartGameGameWon);
		gameWon = true;
		playingCutScene = true;
	}
	
	/// <summary>
	/// Resets the saved level to 1 and reloads level 1 backgrounds. levelTime keeps its increased
	/// value.
	/// </summary>
	void RestartGameGameWon()
	{
		currLevel = 1;
		PlayerPrefs.SetInt("reachedLevel", currLevel);
		LoadCurrLevelBackgrounds();
		SwapMusic(victoryPlayer, menuPlayer, 3f);
		RestartGame();
		CutSceneManager.Current.ShowSplashScreen();
	}
	
	/// <summary>
	/// Runs when the PostBoss scene ends. Level music is indexed by the new currLevel-1, so
	/// levelMusic needs one clip per level.
	/// </summary>
	void EndLevel()
	{
		SwapMusic(bossVictoryPlayer, levelPlayer, 3f);
		currLevel ++;
		
		levelPlayer.Stop();
		levelPlayer.clip = levelMusic[currLevel-1];
		levelPlayer.Play();
		
		// Progress is saved before the backgrounds load, so quitting mid-level resumes at this
		// level.
		PlayerPrefs.SetInt("reachedLevel", currLevel);
		rotorStartLeavingEndLevel = false;
		bossBeaten = false;
		
		LoadCurrLevelBackgrounds();
		
		start = true;
		currLevelTime = 0f;
		showingBossCutScene = false;
		
		MothershipFactory.Current.FinalBoss = false;
		MothershipFactory.Current.Reset();
		SpaceShipControl.Current.Reset(true);
		
		MothershipFactory.Current.Activated = true;
		playingCutScene = false;
		SpaceShipControl.Current.Activated = true;
	}
	
	/// <summary>
	/// Ship area: x within ±270 and z from -1940 to 220. For example, z -800 is inside here but
	/// outside for CheckOutsideBoundsOther.
	/// </summary>
	public static bool CheckOutsideBoundsShip(Vector3 pos)
	{
		if(pos.x > 270 || pos.x < -270 || pos.z > MAX_Z_POS || pos.z < -1940)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Same x limits as the ship, with a much nearer lower z limit of -740.
	/// </summary>
	public static bool CheckOutsideBoundsOther(Vector3 pos)
	{
		if(pos.x > 270 || pos.x < -270 || pos.z > MAX_Z_POS || pos.z < -740)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The PreBoss scene needs all of these: time up, boss not yet active, scene not yet shown, no
	/// enemies left, boss not beaten and no game over. While enemies remain, the second branch
	/// switches the factory off so the field can empty and the first branch can fire.
	/// </summary>
	void CheckTimeForBossCutScene()
	{
		if(currLevelTime > levelTime && !MothershipFactory.Current.FinalBoss && 
			!showingBossCutScene && !MothershipFactory.Current.EnemiesExist() && !bossBeaten && !showGameOver)
		{
			CutSceneManager.Current.PlayScene(SceneType.PreBoss, FinalBoss);
			CutSceneManager.Current.IgnoreUserInputTicker = 0f;
			showingBossCutScene = true;
			MothershipFactory.Current.Activated = false;
			playingCutScene = true;
			SpaceShipControl.Current.Activated = false;
			semiStarted = true;
		}else if(MothershipFactory.Current.Activated && currLevelTime > levelTime && !showingBossCutScene && !bossBeaten)
		{
			MothershipFactory.Current.Activated = false;
		}
	}
	
	/// <summary>
	/// Runs when the PreBoss scene ends. It crossfades to the boss track, enables boss spawning and
	/// hands control back to the ship.
	/// </summary>
	void FinalBoss()
	{
		SwapMusic(levelPlayer, bossPlayer, 3f);
		bossPlayer.Play();
		playingCutScene = false;
		semiStarted = false;
		//activate boss spawn
		MothershipFactory.Current.FinalBoss = true;
		MothershipFactory.Current.Activated = true;
		SpaceShipControl.Current.Activated = true;
	}

	/// <summary>
	/// maxVolume is raised only when the musicMute preference is 0. The intro plays on the first
	/// ever run (gameRuns 0) or when forced, and the run count is incremented on both paths.
	/// </summary>
	public void StartGame(bool forceIntro, bool fromGameOverScene)
	{
		if(PlayerPrefs.GetInt("musicMute", 0) == 0)
		{
			maxVolume = 1f;
		}
		showMainMenu = false;
		if(PlayerPrefs.GetInt("gameRuns", 0) == 0 || forceIntro)
		{
			SwapMusic(menuPlayer, introPlayer, 1f);
			CutSceneManager.Current.PlayScene(SceneType.Intro, StartGameForRealzStopIntroMusic);
			playingCutScene = true;
		}else{
			if(fromGameOverScene)
			{
				SwapMusic(deadPlayer, levelPlayer, 2f);
			}else{
				SwapMusic(menuPlayer, levelPlayer, 2f);
			}
			StartGameForRealz();
		}
		
		PlayerPrefs.SetInt("gameRuns", PlayerPrefs.GetInt("gameRuns", 0)+1);
	}
	
	void StartGameForRealzStopIntroMusic()
	{
		SwapMusic(introPlayer, levelPlayer, 2f);
		StartGameForRealz();
	}
	
	void StartGameForRealz()
	{
		playingCutScene = false;
		StartLevel();
						
	}
	
	/// <summary>
	/// Starts the clip for the current level and sets start, which enables the Update and
	/// FixedUpdate logic, then starts the ship and the enemy factory.
	/// </summary>
	void StartLevel()
	{
		levelPlayer.clip = levelMusic[currLevel-1];
		levelPlayer.Play();
		
		start = true;
		SpaceShipControl.Current.StartUp();
		MothershipFactory.Current.ActivateFactory();
	}
	
	/// <summary>
	/// Returns the flags to the main-menu state. currLevel, levelTime and the loaded backgrounds
	/// are left as they are.
	/// </summary>
	public void RestartGame()
	{
		MothershipFactory.Current.Reset();
		SpaceShipControl.Current.Reset(false);
		showGameOver = false;
		showMainMenu = true;
		rotorStartLeavingEndLevel = false;
		bossBeaten = false;
		currLevelTime = 0f;
		showingBossCutScene = false;
		
		MothershipFactory.Current.FinalBoss = false;
		playingCutScene = false;
		start = false;
		
		gameWon = false;
	}
	
	void RestartGameDead()
	{
		SwapMusic(deadPlayer, menuPlayer, 3f);
		RestartGame();
		CutSceneManager.Current.ShowSplashScreen();
	}
	
	/// <summary>
	/// deadInLevel chooses whether the level track or the boss track fades into the death music.
	/// </summary>
	public void GameOver(bool deadInLevel)
	{
		MothershipFactory.Current.Reset();
		SpaceShipControl.Current.Reset(false);
		if(deadInLevel)
		{
			SwapMusic(levelPlayer, deadPlayer, 3f);
		}else{
			SwapMusic(bossPlayer, deadPlayer, 3f);
		}
		CutSceneManager.Current.PlayScene(SceneType.GameOver, RestartGameDead);
		showGameOver = true;
	}
	
	public bool ActivelyPlayingGame()
	{
		return !showGameOver && !gameWon && !showMainMenu && !playingCutScene;
	}
	
	/// <summary>
	/// Picks a font from three screen-height bands: up to 500, up to 850 and above. For example, a
	/// 720-pixel height with Big returns textFontStoryBig. The new style copies only the font and
	/// text color.
	/// </summary>
	public GUIStyle GetCorrectFont(FontSize size)
	{
		GUIStyle returnFont = CutSceneManager.Current.textFontStorySmall;
		if(Screen.height <= 500)
		{
			if(size == FontSize.Small)
			{
				returnFont = CutSceneManager.Current.textFontDialogSmall;
			}else if(size == FontSize.Medium)
			{
				returnFont = CutSceneManager.Current.textFontStorySmall;
			}else if(size == FontSize.Big)
			{
				returnFont = CutSceneManager.Current.textFontStoryMedium;
			}else{
				returnFont = CutSceneManager.Current.textFontStoryBig;
			}
		}else if(Screen.height <= 850)
		{
			if(size == FontSize.Small)
			{
				returnFont = CutSceneManager.Current.textFontDialogMedium;
			}else if(size == FontSize.Medium)
			{
				returnFont = CutSceneManager.Current.textFontStoryMedium;
			}else{
				returnFont = CutSceneManager.Current.textFontStoryBig;
			}
		}else{
			if(size == FontSize.Small)
			{
				returnFont = CutSceneManager.Current.textFontDialogBig;
			}else if(size == FontSize.Medium)
			{
				returnFont = CutSceneManager.Current.textFontStoryBig;
			}else{
				returnFont = CutSceneManager.Current.textFontStoryBig;
			}
		}
		return new GUIStyle {
			normal = {
				textColor = returnFont.normal.textColor
			},
			font = returnFont.font
		};
	}
	
	/// <summary>
	/// With startangle 0, s is 0 and c is 1, so this reduces to (x + xradius·cos angle, z +
	/// yradius·sin angle), a point in the x-z plane. angle is in radians.
	/// </summary>
	public static Vector2 CalculateEllipse(float xradius, float yradius, float angle, Vector3 position)
	{
		float startangle = 0f;
        float s = Mathf.Sin(startangle);
        float c = Mathf.Cos(startangle);
        float a1 = Mathf.Sin(angle);
        float c1 = Mathf.Cos(angle);
        float x = position.x + (xradius * c1 * c - yradius * a1 * s);
        float y = position.z + (xradius * c1 * s + yradius * a1 * c);
        return new Vector2(x, y);
	}
	
	/// <summary>
	/// Checks only the horizontal viewport range. It needs the static Camera that Start assigns.
	/// </summary>
	public static bool OutsideScreen(Vector3 posi)
	{
		Vector3 screenPosi = Camera.WorldToViewportPoint(posi);
		if(screenPosi.x > 1f || screenPosi.x < 0f)
		{
			return true;
		}
		return false;
	}
}
