using UnityEngine;

/// <summary>
/// A wreck's effect, sized for the game's reference screen.
/// </summary>
public class WreckageParticleBehaviour : MonoBehaviour
{
	/// <summary>
	/// Scales the effect to the screen it runs on, against GameController.SCREEN_WIDTH by
	/// SCREEN_HEIGHT; the smaller of the two ratios keeps it inside the screen.
	/// </summary>
	public void ScaleParticles()
	{
		float scale = Mathf.Min(Screen.width / GameController.SCREEN_WIDTH, Screen.height / GameController.SCREEN_HEIGHT);
		Vector3 size = transform.localScale;
		transform.localScale = new Vector3(size.x * scale, size.y * scale, size.z * scale);
	}
}
