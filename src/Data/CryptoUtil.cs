/// <summary>
/// Gives the lowercase hex MD5 of the input's UTF-8 bytes by way of MD5Wrapper.
/// </summary>
public static class CryptoUtil
{
	public static string CalculateMD5Hash(string input) {
		return MD5Wrapper.Md5Sum(input);
	}
}
