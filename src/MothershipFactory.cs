using UnityEngine;

/// <summary>
/// The enemy side of a level. Awake stores this instance in Current. The enemies and their waves
/// are made elsewhere; this keeps whether the factory runs and the boss is due, and knows and
/// clears what is on the field.
/// </summary>
public class MothershipFactory : MonoBehaviour
{
	public static MothershipFactory Current;
	
	public bool Activated { get; set; }
	public bool FinalBoss { get; set; }
	
	void Awake()
	{
		Current = this;
	}
	
	public void ActivateFactory()
	{
		Activated = true;
	}
	
	public bool EnemiesExist()
	{
		foreach(string tag in EnemyTags())
		{
			if(GameObject.FindGameObjectsWithTag(tag).Length > 0)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Clears the field of enemies, the boss and their shots, and turns the factory off.
	/// </summary>
	public void Reset()
	{
		foreach(string tag in EnemyTags())
		{
			DestroyAll(tag);
		}
		DestroyAll("EnemyWeapon");
		DestroyAll("BossWeapon");
		Activated = false;
	}
	
	void DestroyAll(string tag)
	{
		foreach(GameObject g in GameObject.FindGameObjectsWithTag(tag))
		{
			Destroy(g);
		}
	}
	
	// The enemies are tagged Enemy_1_1 to Enemy_19_2, the boss Boss.
	static string[] EnemyTags()
	{
		string[] tags = new string[19 * 2 + 1];
		for(int i = 1; i < 20; i++)
		{
			for(int j = 1; j < 3; j++)
			{
				tags[(i - 1) * 2 + j - 1] = "Enemy_" + i + "_" + j;
			}
		}
		tags[19 * 2] = "Boss";
		return tags;
	}
}
