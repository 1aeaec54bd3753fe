/// <summary>
/// Payment payload. setData fills the account ids, device id and advert flag from shared state,
/// copies the purchase arguments, and then signs them. The secret is the MD5 hash of the lowercased
/// concatenation of account id, device id, currency, unlimited flag, item id, payment account,
/// source and the shared key. disableAdverts is sent but not signed.
/// </summary>
public class SavePaymentData:OnlineData
{
    //* параметры для запроса:

    [DataField("accountId")]
    public string accountId { get; set; }

    [DataField("paymentAccountId")]
    public string paymentAccountId { get; set; }

    [DataField("deviceId")]
    public string deviceId { get; set; }

    [DataField("itemId")]
    public string itemId { get; set; }

    //* баланс валюты в игре
    [DataField("gameCurrency")]
    public int gameCurrency { get; set; }

    //* флаг для бесконечных подсказок
    [DataField("itemsUnlimited")]
    public bool hasUnlimitedItem { get; set; }

    //* флаг, если пользователь убрал рекламу
    [DataField("advertsDisabled")]
    public bool disableAdverts { get; set; }

    // enum. отправлять id (BALANCE_SOURCE_BUY_HINT = 1, BALANCE_SOURCE_USE_HINT = 2 ...)
    [DataField("source")]
    public int source { get; set; }

    //hash params
    [DataField("secret")]
    public string secret { get; set; }

    public void setData(string itemId, int gameCurrency, bool hasUnlimitedItem, int source) {
        accountId = ClientDataVo.userData.accoundId;
        paymentAccountId = SA_Singleton<GooglePlayManager>.Instance.currentAccount;
        deviceId = Singleton<AccountManager>.Instance.getMobileId();
        disableAdverts = ClientDataVo.userData.disableAdvertisements;

        this.itemId = itemId;
        this.gameCurrency = gameCurrency;
        this.hasUnlimitedItem = hasUnlimitedItem;
        this.source = source;
        // createSecret reads the fields, so it must run after they are all set; changing a field
        // afterwards leaves the secret stale.
        secret = createSecret();           
    }
    
    private string createSecret() {   
        // Booleans print as True or False and are lowercased below. For example, gameCurrency 50
        // followed by hasUnlimitedItem false contributes 50false.
        string initStr = accountId + deviceId + gameCurrency + hasUnlimitedItem + itemId + paymentAccountId + source + SECURITY_KEY;
        initStr = initStr.ToLower();
        return CryptoUtil.CalculateMD5Hash(initStr);
    }
}
