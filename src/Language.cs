/// <summary>
/// The languages of Text. The numbers are the ones stored as langPicked.
/// </summary>
public enum Language
{
	En = 0,
	Is = 1
}
