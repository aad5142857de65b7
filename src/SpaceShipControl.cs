using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's ship. Awake stores this instance in Current, so the other scripts reach it from
/// their own Start. It follows the held mouse or finger, keeps the state that the HUD draws, and
/// keeps which secondary weapons are reached and which one is in use.
/// </summary>
public class SpaceShipControl : MonoBehaviour
{
	// The tap that starts or resumes play must not steer the ship, so steering waits this long.
	const float IGNORE_MOVEMENT_TIME = 0.3f;
	const float LEAVE_SPEED = 600f;
	const float SCOOP_SPEED = 500f;
	const int START_LIVES = 2;
	const int NUM_SECONDARY_WEAPONS = 10;
	
	public static SpaceShipControl Current;
	
	public bool Invulnerable { get; set; }
	public bool Activated { get; set; }
	public bool DemoMode { get; set; }
	public bool DemoOverrideShoot { get; set; }
	
	public float Shields { get; set; }
	public float hull;
	public int Lives { get; set; }
	public int currMainWeaponLevel;
	public int weaponsPoints;
	public int credits;
	public float ignoreNextMovement;
	
	// The credits that each secondary weapon 2 to 10 costs.
	public Dictionary<int, int> secondaryWeaponUpgradePoints = new Dictionary<int, int>
	{
		{ 2, 100 }, { 3, 200 }, { 4, 350 }, { 5, 500 }, { 6, 700 },
		{ 7, 950 }, { 8, 1250 }, { 9, 1600 }, { 10, 2000 }
	};
	
	public int CurrSecondaryWeapon { get; set; }
	
	float timeSinceSecondary = 0f;
	public float TimeSinceSecondary
	{
		get{ return timeSinceSecondary; }
	}
	
	float timeBetweenSecondary = 5f;
	public float TimeBetweenSecondary
	{
		get{ return timeBetweenSecondary; }
	}
	
	int weaponInUse = 1;
	bool scoopingUpMinerals = false;
	bool leaving = false;
	
	void Awake()
	{
		Current = this;
		Reset(false);
	}
	
	void Update()
	{
		if(HUDManager.Paused)
		{
			return;
		}
		timeSinceSecondary += Time.deltaTime;
		ignoreNextMovement += Time.deltaTime;
		
		// When credits reach the next weapon's cost, that weapon is reached and paid for.
		int next = GetNextSecondaryWeaponInLine();
		if(next != 0 && credits >= secondaryWeaponUpgradePoints[next])
		{
			credits -= secondaryWeaponUpgradePoints[next];
			CurrSecondaryWeapon = next;
		}
		
		if(scoopingUpMinerals)
		{
			ScoopUp("Mineral");
			ScoopUp("PowerUpWeapon");
		}
		
		if(leaving)
		{
			transform.Translate(0f, 0f, LEAVE_SPEED * Time.deltaTime);
			if(GameController.CheckOutsideBoundsShip(transform.position))
			{
				leaving = false;
				GameController.Current.NextLevel();
			}
			return;
		}
		
		if(Activated && !DemoMode && ignoreNextMovement > IGNORE_MOVEMENT_TIME && Input.GetMouseButton(0))
		{
			CalculatePosition(Input.mousePosition);
		}
	}
	
	void ScoopUp(string tag)
	{
		float step = SCOOP_SPEED * Time.deltaTime;
		foreach(GameObject g in GameObject.FindGameObjectsWithTag(tag))
		{
			if(Vector3.Distance(g.transform.position, transform.position) <= step)
			{
				Destroy(g);
			}else{
				g.transform.position = Vector3.MoveTowards(g.transform.position, transform.position, step);
			}
		}
	}
	
	/// <summary>
	/// Moves the ship to the point of the play field under a screen point (pixels, origin bottom
	/// left), unless that point is out of the ship's bounds.
	/// </summary>
	public void CalculatePosition(Vector3 screenPoint)
	{
		Vector3 pos = GameController.Camera.ScreenToWorldPoint(screenPoint);
		pos = new Vector3(pos.x, transform.position.y, pos.z);
		if(!GameController.CheckOutsideBoundsShip(pos))
		{
			transform.position = pos;
		}
	}
	
	public float GetShieldPerc()
	{
		return Shields / 100f;
	}
	
	public int GetWeaponInUse()
	{
		return weaponInUse;
	}
	
	public int GetNextSecondaryWeaponInLine()
	{
		if(CurrSecondaryWeapon >= NUM_SECONDARY_WEAPONS)
		{
			return 0;
		}
		return CurrSecondaryWeapon + 1;
	}
	
	public float GetPercToNextSecondaryWeaponUpgrade()
	{
		int next = GetNextSecondaryWeaponInLine();
		if(next == 0)
		{
			return 100f;
		}
		return Mathf.Min(100f, credits * 100f / secondaryWeaponUpgradePoints[next]);
	}
	
	public SecondaryWeaponStatus GetSecondaryWeaponStatus(PreviewObject weapon)
	{
		if((int)weapon == weaponInUse)
		{
			return SecondaryWeaponStatus.Active;
		}else if((int)weapon <= CurrSecondaryWeapon)
		{
			return SecondaryWeaponStatus.InActiveButAvailable;
		}
		return SecondaryWeaponStatus.NotReached;
	}
	
	public void ActivateWeapon(PreviewObject weapon)
	{
		if((int)weapon <= CurrSecondaryWeapon)
		{
			weaponInUse = (int)weapon;
			timeSinceSecondary = 0f;
		}
	}
	
	public void StartUp()
	{
		transform.position = new Vector3(0f, transform.position.y, GameController.START_POS_Z);
		timeSinceSecondary = 0f;
		Activated = true;
	}
	
	/// <summary>
	/// Back to the start place with full shields and hull. Moving on to the next level keeps lives,
	/// weapons and credits; a restart puts them back to their start too.
	/// </summary>
	public void Reset(bool nextLevel)
	{
		transform.position = new Vector3(0f, transform.position.y, GameController.START_POS_Z);
		leaving = false;
		scoopingUpMinerals = false;
		Shields = 100f;
		hull = 100f;
		timeSinceSecondary = 0f;
		if(!nextLevel)
		{
			Lives = START_LIVES;
			currMainWeaponLevel = 1;
			weaponsPoints = 0;
			CurrSecondaryWeapon = 1;
			weaponInUse = 1;
			credits = 0;
		}
	}
	
	public void ScoopingUpMinerals()
	{
		scoopingUpMinerals = true;
	}
	
	/// <summary>
	/// After the level is won the ship flies forward out of the field, then asks GameController for
	/// the next level once.
	/// </summary>
	public void ExitSceneAfterLevelVictory()
	{
		Activated = false;
		leaving = true;
	}
	
	public void EndDemoMode(Vector3 position)
	{
		DemoMode = false;
		transform.position = position;
	}
}
