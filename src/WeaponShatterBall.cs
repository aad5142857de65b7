using UnityEngine;

/// <summary>
/// A secondary weapon: a ball that flies forward and bursts into warheads. In the tutorial
/// (demoMode) it waits for Shatter; otherwise it shatters by itself after its fuse time.
/// </summary>
public class WeaponShatterBall : MonoBehaviour
{
	const int NUM_WARHEADS = 8;
	
	public GameObject warhead;
	public float speed = 300f;
	public float fuseTime = 1.5f;
	public float spread = 40f;
	public bool demoMode = false;
	float currTime = 0f;
	
	void Update()
	{
		transform.Translate(0f, 0f, speed * Time.deltaTime);
		if(demoMode)
		{
			return;
		}
		currTime += Time.deltaTime;
		if(currTime >= fuseTime)
		{
			Shatter();
		}
	}
	
	public void Shatter()
	{
		// The warheads are spread evenly on a circle around the ball.
		for(int i = 0; i < NUM_WARHEADS; i++)
		{
			Vector2 pos = GameController.CalculateEllipse(spread, spread, i * 2f * Mathf.PI / NUM_WARHEADS, transform.position);
			Instantiate(warhead, new Vector3(pos.x, transform.position.y, pos.y), transform.rotation);
		}
		Destroy(gameObject);
	}
}
