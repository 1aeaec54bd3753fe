/// <summary>
/// Three fade states, numbered 0, 1 and 2 in declaration order.
/// </summary>
public enum FadeState
{
	FADE_IN,
	FADING_OUT,
	HIDED
}
