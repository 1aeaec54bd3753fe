/// <summary>
/// Four arithmetic signs, numbered 0 to 3 in declaration order.
/// </summary>
public enum MathSignType
{
	PLUS,
	MINUS,
	MULTIPLY,
	DIVISION
}
