/*
 * Builds a fresh scene for the host to run. It clears the engine and sets a 480 by 800 screen,
 * then creates the camera, the GameController with its music players, level clips and background
 * prefabs, then the ship, the mothership factory, the preview camera, the HUD and the cut scenes.
 * Scripts that take art get their public Texture2D and GUIStyle fields filled by Placeholders.
 * Arrays and prefabs are assigned by hand, with names counted from 1.
 */
using UnityEngine;
using System.Reflection;

/// <summary>
/// Builds what the game's Unity scene holds, in the order in which its objects start. The art
/// is blank placeholder textures, each named after its field.
/// </summary>
public static class Scene
{
	public const int SCREEN_WIDTH = 480;
	public const int SCREEN_HEIGHT = 800;
	
	static string[] musicPlayers = { "levelMusicPlayer", "bossMusicPlayer", "mainMenuMusicPlayer", "introMusicPlayer", "bossVictoryMusicPlayer", "deadMusicPlayer", "victoryMusicPlayer" };
	
	public static void Load()
	{
		// Clearing first destroys any earlier scene's objects and resets input and Quitting, so
		// Load can be called again for a new run.
		Engine.Clear();
		Screen.width = SCREEN_WIDTH;
		Screen.height = SCREEN_HEIGHT;
		
		// The camera looks down on the whole field that the ship may reach.
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0f, 1000f, -860f);
		// With the stub Camera this shows 1080 units from centre to top, and half the width is
		// 1080 * 480 / 800 = 648 units.
		mainCamera.AddComponent<Camera>().orthographicSize = 1080f;
		
		GameObject controllerObj = new GameObject("GameController");
		GameController controller = controllerObj.AddComponent<GameController>();
		controllerObj.AddComponent<AudioSource>();
		foreach(string player in musicPlayers)
		{
			GameObject playerObj = new GameObject(player);
			playerObj.transform.parent = controllerObj.transform;
			AudioSource source = playerObj.AddComponent<AudioSource>();
			source.clip = new AudioClip { name = player };
		}
		// The main menu music plays on awake.
		controllerObj.transform.Find("mainMenuMusicPlayer").GetComponent<AudioSource>().Play();
		controller.levelMusic = new AudioClip[6];
		for(int i = 0; i < 6; i++)
		{
			controller.levelMusic[i] = new AudioClip { name = "level" + (i + 1) };
		}
		GameObject wreck = Engine.Prefab("Wreck");
		wreck.AddComponent<WreckageParticleBehaviour>();
		controller.WreckPrefabs = new GameObject[] { wreck };
		// Backgrounds 0 to 12. Only 6 and 7 get a Landscape child, and only 10 to 12 get the three
		// layers A, B and C.
		controller.backgrounds = new GameObject[13];
		for(int i = 0; i < 13; i++)
		{
			controller.backgrounds[i] = Engine.Prefab("background" + i);
		}
		Child(controller.backgrounds[6], "Landscape");
		Child(controller.backgrounds[7], "Landscape");
		for(int i = 10; i < 13; i++)
		{
			Child(controller.backgrounds[i], "BackgroundA");
			Child(controller.backgrounds[i], "BackgroundB");
			Child(controller.backgrounds[i], "BackgroundC");
		}
		controller.background4Matte = Engine.Prefab("background4Matte");
		Child(controller.background4Matte, "Moon1");
		Child(controller.background4Matte, "Moon2");
		controller.background5Parallax = Engine.Prefab("background5Parallax");
		controller.background5Nebula1 = Engine.Prefab("background5Nebula1");
		Child(controller.background5Nebula1, "Nebula");
		controller.background5Nebula2 = Engine.Prefab("background5Nebula2");
		Child(controller.background5Nebula2, "Nebula");
		// Each start and end pair differs only in z, by 500 units.
		controller.bgStart = new Vector3(83.22307f, -2963.417f, -1753.349f);
		controller.bgEnd = new Vector3(83.22307f, -2963.417f, -1253.349f);
		controller.matteStart = new Vector3(0f, -1500f, -1900f);
		controller.matteEnd = new Vector3(0f, -1500f, -1400f);
		Placeholders(controller);
		
		new GameObject("SpaceShip").AddComponent<SpaceShipControl>();
		new GameObject("MothershipFactory").AddComponent<MothershipFactory>();
		
		GameObject previewObj = new GameObject("PreviewCamera");
		previewObj.AddComponent<Camera>().enabled = false;
		PreviewController preview = previewObj.AddComponent<PreviewController>();
		// RotorUpgrade is 11, so there are 11 models. Index i holds model + (PreviewObject)(i +
		// 1): index 0 is modelRotorMissile and index 10 is modelRotorUpgrade. This matches
		// PreviewController.Display's which - 1.
		preview.models = new GameObject[(int)PreviewObject.RotorUpgrade];
		for(int i = 0; i < preview.models.Length; i++)
		{
			preview.models[i] = Engine.Prefab("model" + (PreviewObject)(i + 1));
		}
		
		HUDManager hud = new GameObject("HUD").AddComponent<HUDManager>();
		Placeholders(hud);
		hud.instructionNumbers = Textures("instructionNumber", 10);
		hud.mainWeaponLevels = Textures("mainWeaponLevel", 7);
		hud.secondWeaponLevels = Textures("secondWeaponLevel", 10);
		hud.rotorShieldImages = Textures("rotorShieldImage", 6);
		hud.demoWeapon = Engine.Prefab("demoWeapon");
		WeaponShatterBall ball = hud.demoWeapon.AddComponent<WeaponShatterBall>();
		ball.warhead = Engine.Prefab("warhead");
		ball.warhead.tag = "WeaponSecondWarhead";
		
		CutSceneManager cutScenes = new GameObject("CutSceneManager").AddComponent<CutSceneManager>();
		Placeholders(cutScenes);
		// The order must follow SceneType's first four values: Intro, GameOver, SplashScreen,
		// GameWon.
		cutScenes.scenes = new GameObject[] { CutScene("Intro"), CutScene("GameOver"), CutScene("SplashScreen"), CutScene("GameWon") };
		cutScenes.preBossScenes = new GameObject[6];
		cutScenes.postBossScenes = new GameObject[6];
		for(int i = 0; i < 6; i++)
		{
			cutScenes.preBossScenes[i] = CutScene("PreBoss" + (i + 1));
			cutScenes.postBossScenes[i] = CutScene("PostBoss" + (i + 1));
		}
	}
	
	/// <summary>
	/// The child is a prefab too, so it belongs to the parent's template, and Engine.Copy copies it
	/// along with the parent.
	/// </summary>
	static void Child(GameObject parent, string name)
	{
		Engine.Prefab(name).transform.parent = parent.transform;
	}
	
	static GameObject CutScene(string name)
	{
		GameObject scene = Engine.Prefab(name);
		scene.AddComponent<CutScene>();
		return scene;
	}
	
	static Texture2D[] Textures(string name, int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for(int i = 0; i < count; i++)
		{
			// Names count from 1: Textures("mainWeaponLevel", 7) gives mainWeaponLevel1 to
			// mainWeaponLevel7.
			textures[i] = new Texture2D(1, 1) { name = name + (i + 1) };
		}
		return textures;
	}
	
	// Gives each public texture and style of a script a placeholder: a blank texture named after
	// its field, a style with its normal state.
	static void Placeholders(MonoBehaviour script)
	{
		// GetFields with no flags returns only public fields. Fields of other types, Texture2D
		// arrays among them, are left untouched, so the array assignments after each call are
		// still needed.
		foreach(FieldInfo field in script.GetType().GetFields())
		{
			if(field.FieldType == typeof(Texture2D))
			{
				field.SetValue(script, new Texture2D(1, 1) { name = field.Name });
			}else if(field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(script, new GUIStyle());
			}
		}
	}
}
