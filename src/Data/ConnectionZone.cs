/// <summary>
/// Four named sides numbered from 1, so default(ConnectionZone), which is 0, matches none of them.
/// </summary>
public enum ConnectionZone
{
	LEFT = 1,
	TOP = 2,
	RIGHT = 3,
	BOTTOM = 4
}
