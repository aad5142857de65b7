/// <summary>
/// The text sizes that GameController.GetCorrectFont picks a cut scene font for.
/// </summary>
public enum FontSize
{
	Small,
	Medium,
	Big,
	ExtraBig
}
