/// <summary>
/// The cut scenes that CutSceneManager.PlayScene plays. The first four map to its scenes array;
/// PreBoss and PostBoss use the per-level arrays.
/// </summary>
public enum SceneType
{
	Intro,
	GameOver,
	SplashScreen,
	GameWon,
	PreBoss,
	PostBoss
}
