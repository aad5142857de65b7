/*
 * Plays cut scenes by instantiating a prefab at this object's position and rotation, then runs a
 * stored callback when the scene reports back through Finished. Start publishes the shared
 * instance in Current, maps scene types to indices in the scenes array, and begins the language or
 * splash flow. PlayScene makes the ship invulnerable and keeps the callback; Finished lifts
 * invulnerability and invokes it, so each Finished call has to follow a PlayScene call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CutSceneManager : MonoBehaviour
{
	public delegate void PostSceneAction();
	
	public GUIStyle textFontStoryBig;
	public GUIStyle textFontStoryMedium;
	public GUIStyle textFontStorySmall;
	public GUIStyle textFontDialogBig;
	public GUIStyle textFontDialogMedium;
	public GUIStyle textFontDialogSmall;
	public Texture2D background;
	public Texture2D speechCornerUpperLeft;
	public Texture2D speechCornerLowerRight;
	
	public static CutSceneManager Current;
	
	private Dictionary<SceneType, int> sceneTypeToScene;
	private PostSceneAction todoAfterScene;
	public GameObject[] scenes;
	public GameObject[] preBossScenes;
	public GameObject[] postBossScenes;
	
	private float ignoreUserInputTicker = 999;
	public float IgnoreUserInputTicker
	{
		get
		{ 
			return ignoreUserInputTicker;
		}
		set
		{
			ignoreUserInputTicker = value; 
		}
	}
	
	private SceneType currScene;
	public SceneType CurrScene
	{ 
		get { return currScene; }
	}
	
	void Start ()
	{
		Current = this ;
		
		sceneTypeToScene = new Dictionary<SceneType, int> ();
		
		//the order needs to be the same as in the scenes array !!
		sceneTypeToScene [SceneType.Intro] = 0;
		sceneTypeToScene [SceneType.GameOver] = 1;
		sceneTypeToScene [SceneType.SplashScreen] = 2;
		sceneTypeToScene [SceneType.GameWon] = 3;
		
		ShowSplashScreen ();
	}
	
	public void ShowSplashScreen ()
	{
		// A stored language choice restores that language, turns the camera to yaw 180 while
		// keeping its x and z angles, and shows the splash menu; without one, the language picker
		// is shown and the camera faces yaw 0.
		if (PlayerPrefs.HasKey ("langPicked")) {
			float X = GameController.Camera.transform.rotation.eulerAngles.x;
			float Y = 180;
			float Z = GameController.Camera.transform.rotation.eulerAngles.z;
			GameController.Camera.transform.rotation = Quaternion.Euler (X, Y, Z);
			Text.CurrLanguage = (Language)PlayerPrefs.GetInt ("langPicked");
			ShowSplashScreenForRealz ();
		} else {
			HUDManager.Current.SetMenu (Menu.InitLangSelect);
			float X = GameController.Camera.transform.rotation.eulerAngles.x;
			float Y = 0;
			float Z = GameController.Camera.transform.rotation.eulerAngles.z;
			GameController.Camera.transform.rotation = Quaternion.Euler (X, Y, Z);
		}
	}
	
	private void ShowSplashScreenForRealz ()
	{
		HUDManager.Current.SetMenu (Menu.SplashScreen);
	}
	
	public void PlayScene (
		SceneType which,
		PostSceneAction postAction)
	{
		//deactivate hit colliders for a while
		SpaceShipControl.Current.Invulnerable = true;
		
		if (which == SceneType.PreBoss) {
			// Levels count from 1, so level 1 plays element 0; the same holds for post-boss
			// scenes.
			Instantiate (preBossScenes [GameController.Current.CurrLevel - 1], transform.position, transform.rotation);
		} else if (which == SceneType.PostBoss) {
			Instantiate (postBossScenes [GameController.Current.CurrLevel - 1], transform.position, transform.rotation);
		} else {
			// Every other type goes through the map built in Start, so a type missing from it
			// throws KeyNotFoundException.
			Instantiate (scenes [sceneTypeToScene [which]], transform.position, transform.rotation);
		}
		
		currScene = which;
		// A later PlayScene before Finished replaces this callback, so only the newest one runs.
		todoAfterScene = postAction;
	}
	
	public void Finished ()
	{
		//activate hit colliders again
		SpaceShipControl.Current.Invulnerable = false;
		
		todoAfterScene ();
	}
}
