/// <summary>
/// Distinguishes footage taken from a solid from footage taken from a file.
/// </summary>
public enum AEFootageType
{
	SolidSource,
	FileSource
}
