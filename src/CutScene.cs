using UnityEngine;

/// <summary>
/// The script of each cut scene prefab. It draws the cut scene background over the screen and
/// ends on a tap, once IgnoreUserInputTicker has passed a short delay, or when its length has run
/// out. Ending removes it and runs CutSceneManager's action once.
/// </summary>
public class CutScene : MonoBehaviour
{
	const float IGNORE_INPUT_TIME = 1f;
	
	public float length = 10f;
	float currTime = 0f;
	bool finished = false;
	
	void Update()
	{
		CutSceneManager.Current.IgnoreUserInputTicker += Time.deltaTime;
		currTime += Time.deltaTime;
		if(currTime >= length)
		{
			End();
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), CutSceneManager.Current.background);
		if(Event.current.type == EventType.MouseUp && CutSceneManager.Current.IgnoreUserInputTicker > IGNORE_INPUT_TIME)
		{
			End();
		}
	}
	
	void End()
	{
		if(finished)
		{
			return;
		}
		finished = true;
		Destroy(gameObject);
		CutSceneManager.Current.Finished();
	}
}
