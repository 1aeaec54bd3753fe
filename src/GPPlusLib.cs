/// <summary>
/// Purchase outcome codes, plus gender codes whose zero means unknown.
/// </summary>
public enum GooglePurchaseState
{
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}

public enum GoogleGender 
{
	Unknown = 0,
	Male = 1,
	Female = 2
}
