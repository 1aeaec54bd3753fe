/// <summary>
/// Languages numbered from one; the default zero names none.
/// </summary>
public enum Language
{
	ENGLISH = 1,
	RUSSIAN = 2,
	SPANISH = 3,
	JAPAN = 4,
	POLISH = 5,
	FRENCH = 6,
	GERMAN = 7,
	KOREAN = 8,
	PORTUGUESE = 9
}
