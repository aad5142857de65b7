/// <summary>
/// What the preview and the shop show or sell. The ten secondary weapons are 1 to 10, in the order
/// of the weapons pages, so they compare with the ship's weapon numbers.
/// </summary>
public enum PreviewObject
{
	None = 0,
	RotorMissile = 1,
	RotorDoubleMissile = 2,
	RotorTrackingMissile = 3,
	RotorFireRing = 4,
	RotorShatterDrone = 5,
	RotorFlameThrower = 6,
	RotorPlasmaTorpedo = 7,
	RotorIonLaser = 8,
	RotorMorningStar = 9,
	RotorNuclearMissile = 10,
	RotorUpgrade,
	RotorShields100,
	RotorShields200,
	RotorShields500,
	RotorShields2000,
	RotorShields10000,
	RotorShields100000
}
