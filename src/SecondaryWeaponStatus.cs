/// <summary>
/// A secondary weapon's state: the one in use, reached but not in use, or not reached yet.
/// </summary>
public enum SecondaryWeaponStatus
{
	Active,
	InActiveButAvailable,
	NotReached
}
