/// <summary>
/// Session payload. Both public setData overloads copy the account, currency, advert and hint state
/// from the shared user data and then sign it. The secret is the MD5 hash of the lowercased
/// concatenation of account id, advert flag, currency, hint timestamp, unlimited flag, source,
/// watched advert count and the shared key.
/// </summary>
public class SaveSessionData : OnlineData
{
    //* параметры для запроса:

    [DataField("accountId")]
    public string accountId { get; set; }

    //* тек. баланс валюты
    [DataField("gameCurrency")]
    public int gameCurrency { get; set; }

    [DataField("advertsDisabled")]
    public bool disableAdverts { get; set; }

    [DataField("itemsUnlimited")]
    public bool hasUnlimitedItem { get; set; }

    [DataField("watchedAdvertsCount")]
    public int watchedAdverts { get; set; }

    [DataField("hintDt")]
    public long hintTs { get; set; }

    // enum. отправлять id (BALANCE_SOURCE_BUY_HINT = 1, BALANCE_SOURCE_USE_HINT = 2 ...)
    [DataField("source")]
    public int source { get; set; }

    [DataField("saveBalance")]
    public bool saveBalance { get; set; }

    [DataField("secret")]
    public string secret { get; set; }

    public void setData() {
        setData(false);
    }

    /// <summary>
    /// Only this overload sets source and saveBalance true. The parameterless one leaves source at
    /// 0, which is still part of the signed string.
    /// </summary>
    public void setData(int source) {
        this.source = source;
        setData(true);
    }

    private void setData(bool saveBalance) {
        accountId = ClientDataVo.userData.accoundId;
        gameCurrency = ClientDataVo.userData.gameCurrency;
        disableAdverts = ClientDataVo.userData.disableAdvertisements;
        hasUnlimitedItem = ClientDataVo.userData.hasUnlimitedItem;
        watchedAdverts = ClientDataVo.userData.watchedAdverts;
        hintTs = ClientDataVo.userData.hintTs;
        this.saveBalance = saveBalance;
        secret = createSecret();
    }
    
    private string createSecret() {   
        // saveBalance is sent but not signed. Booleans appear lowercased as true or false after
        // ToLower.
        string initStr = accountId + disableAdverts + gameCurrency + hintTs + hasUnlimitedItem + source + watchedAdverts + SECURITY_KEY;
        initStr = initStr.ToLower();
        return CryptoUtil.CalculateMD5Hash(initStr);
    }
}
