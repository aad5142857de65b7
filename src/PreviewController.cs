using UnityEngine;

/// <summary>
/// The preview camera's script: shows the model of a weapon or of the upgrade in front of it.
/// </summary>
public class PreviewController : MonoBehaviour
{
	const float MODEL_DISTANCE = 10f;
	
	// One model for each PreviewObject that the preview shows, from RotorMissile (1) on.
	public GameObject[] models;
	GameObject shown;
	
	public void Display(PreviewObject which)
	{
		Exit();
		shown = (GameObject) Instantiate(models[(int)which - 1], transform.position + new Vector3(0f, 0f, MODEL_DISTANCE), transform.rotation);
	}
	
	public void Exit()
	{
		if(shown != null)
		{
			Destroy(shown);
		}
		shown = null;
	}
}
