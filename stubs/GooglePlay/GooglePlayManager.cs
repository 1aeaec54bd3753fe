// Stand-in for Stan's Assets' Google Play plugin: SA_Singleton<T> (one instance made on first use) and
// GooglePlayManager, whose signed-in account is a local test account.
public abstract class SA_Singleton<T> where T : class, new()
{
	static T instance;

	public static T Instance { get { return instance ?? (instance = new T()); } }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	/// <summary>
	/// Fixed in this stub; the plugin returns the account actually signed in.
	/// </summary>
	public string currentAccount { get { return "player@example.com"; } }
}
