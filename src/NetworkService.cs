/// <summary>
/// Static entry points that fill a request payload from the current user state and hand it to
/// OnlineManager. The parameterless saveSession sends with saveBalance false, while passing a
/// source sets saveBalance true. The BALANCE_SOURCE constants are the source ids these calls send.
/// </summary>
public class NetworkService
{
    public const int BALANCE_SOURCE_BUY_HINT = 1;
    public const int BALANCE_SOURCE_USE_HINT = 2;
    public const int BALANCE_SOURCE_WATCH_ADS = 3;
    public const int BALANCE_SOURCE_REMOVE_ADS = 4;
    public const int BALANCE_SOURCE_BUY_UNLIM = 5;

	public static  void saveSession(){
        var data = new SaveSessionData();
        data.setData();
		Singleton<OnlineManager>.Instance.Send(OnlineRequestType.SAVE_SESSION, data);
    }

    public static  void saveSession(int source){
        var data = new SaveSessionData();
        data.setData(source);
        Singleton<OnlineManager>.Instance.Send(OnlineRequestType.SAVE_SESSION, data);
    }

    public static  void savePayment(string itemName, int gameCurrency, bool hasUnlimitedItem, int source){

        var data = new SavePaymentData();
        data.setData(itemName, gameCurrency, hasUnlimitedItem, source);

        Singleton<OnlineManager>.Instance.Send(OnlineRequestType.SAVE_PAYMENT, data);
    }

}
