/// <summary>
/// The colours of a FloatUpLabel.
/// </summary>
public enum LabelColor
{
	Red,
	Blue,
	White
}
