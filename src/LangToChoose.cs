/// <summary>
/// The options menu cycles through these four values with a modulo 4, so they start at 0.
/// </summary>
public enum LangToChoose
{
	English = 0,
	Spanish = 1,
	French = 2,
	German = 3
}
