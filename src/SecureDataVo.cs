/*
 * Keeps a few game values in one AES-encrypted string of name:value pairs joined by semicolons.
 * Each property getter decrypts the whole string and parses its own entry, and each setter
 * rewrites that entry and encrypts the string again. LoadData reads the local copy or builds
 * defaults, then lets a valid save from MobileHandler replace it. SaveSecureData stores the data
 * locally and sends a copy, encrypted with the player-only password, to MobileHandler.
 */
using UnityEngine;
using System.Security.Cryptography;

public class SecureDataVo
{	
	/// <summary>
	/// Ciphertext of the whole pair list; the getters return defaults while it is null, before
	/// LoadData has run.
	/// </summary>
	private string encodedData;
	
	private EncryptType loginStatusEncription {
		get {
			// The local copy's password includes the player id only once the service is loaded, so
			// data written before and after sign-in needs different passwords.
			return MobileHandler.isServiceLoaded ? EncryptType.PLAYER_DEVICE : EncryptType.DEVICE;
		}
	}
	
	#region hidden param values
	
	public int gameCurrency {
		get {
			// A missing or empty entry gives 0, and a value that int.Parse rejects with
			// FormatException is logged and also gives 0; the other getters follow the same
			// pattern.
			int result = 0;
			if(encodedData != null)
			{
				string str = GetParamValue("gameCurrency");
				if(str != null && str != string.Empty)
				{
					try {
						result = int.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("gameCurrency",value.ToString());
		}
	}
	
	public bool disableAdvertisements {
		get {
			bool result = false;
			if(encodedData != null)
			{
				string str = GetParamValue("disableAdverts");
				if(str != null && str != string.Empty)
				{
					try {
						result = bool.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("disableAdverts",value.ToString());
		}
	}
	
	public int watchedAdverts {
		get {
			int result = 0;
			if(encodedData != null)
			{
				string str = GetParamValue("watchedAdverts");
				if(str != null && str != string.Empty)
				{
					try {
						result = int.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("watchedAdverts",value.ToString());
		}
	}
	
	public long hintTs {
		get {
			long result = 0;
			if(encodedData != null)
			{
				string str = GetParamValue("hintTs");
				if(str != null && str != string.Empty)
				{
					try {
						result = long.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("hintTs",value.ToString());
		}
	}

	public long saveTs {
		get {
			long result = 0;
			if(encodedData != null)
			{
				string str = GetParamValue("saveTs");
				if(str != null && str != string.Empty)
				{
					try {
						result = long.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("saveTs",value.ToString());
		}
	}
	
	public bool hasUnlimitedItem {
		get {
			bool result = false;
			if(encodedData != null)
			{
				string str = GetParamValue("hasUnlimitedItem");
				if(str != null && str != string.Empty)
				{
					try {
						result = bool.Parse(str);
					}
					catch(System.FormatException exception)
					{
						Debug.LogException(exception);
					}
				}
			}
			return result;
		}
		set {
			UpdateParamValue("hasUnlimitedItem",value.ToString());
		}
	}
	#endregion
	
	#region Save & Load
	/// <summary>
	/// The local copy must be loaded or defaulted first, because LoadVirtualData reads saveTs from
	/// it before replacing it.
	/// </summary>
	public void LoadData()
	{
		LoadLocalData ();
		LoadVirtualData();
		
		NetworkService.saveSession();
	}
	
	
	private void LoadLocalData() {
		
		encodedData = string.Empty;
		PrefsData.ReadString(ref encodedData, GetStoreKey());
		
		if(encodedData == string.Empty || encodedData == null)
		{
			LoadEmptyData(MobileHandler.isServiceLoaded);
		}
		else
		{
			string decodedData = GetDecodedData(encodedData,loginStatusEncription);
			Utils.DebugLog("> SecureDataVo Local data: "+decodedData);
			// Decrypted data that fails IsDataValid is replaced by defaults, so its earlier values
			// are dropped.
			if(!IsDataValid(decodedData))
			{
				Utils.DebugLog("> SecureDataVo Local data is inValid! ");
				LoadEmptyData(MobileHandler.isServiceLoaded);
			}
			else
			{
				Utils.DebugLog("> SecureDataVo Local data is Valid!");
			}
		}	
	}
	
	private void LoadVirtualData()
	{
		if(MobileHandler.isSavesLoaded && MobileHandler.GetLastSave()!=null && MobileHandler.GetLastSave()!=string.Empty)
		{
			// Remote saves use the player-only password, the same one SaveSecureData encrypts
			// with.
			string decodedvirtualData = GetDecodedData(MobileHandler.GetLastSave(),EncryptType.PLAYER);
			
			Utils.DebugLog("> SecureDataVo Virtual Data: " + decodedvirtualData);
			if(IsDataValid(decodedvirtualData))
			{
				float localTs = this.saveTs;
				
				// The remote values replace the local ones, and localTs is read first only for the
				// log line; PLAYER_DEVICE matches loginStatusEncription while the service is
				// loaded.
				encodedData = GetEncodedData(decodedvirtualData,EncryptType.PLAYER_DEVICE);
				
				Utils.DebugLog("> SecureDataVo virtual data is Valid! localTs: " + localTs + ", saveTs: " + this.saveTs);
				
				MobileHandler.CheckConsumableItems();
				
				// Written locally at once, so the next LoadLocalData finds the remote values.
				SaveLocalData();
			}
		}
	}
	
	bool IsDataValid(string data) {
		// At least five pairs are required, with gameCurrency first and disableAdverts second; the
		// default string splits into six parts and passes.
		string[] validateParams = data.Split(';');
		if(validateParams.Length >= 5 && validateParams[0].StartsWith("gameCurrency:") && validateParams[1].StartsWith("disableAdverts:"))
			return true;
		return false;
	}
	
	void LoadEmptyData(bool isLoggedIn) {
		// Defaults for all six values, ordered as IsDataValid expects.
		string newData = "gameCurrency:0;disableAdverts:False;hintTs:0;watchedAdverts:0;hasUnlimitedItem:False;saveTs:0";
		encodedData = GetEncodedData(newData,loginStatusEncription);
	}

	private System.Action savesReloadCallback;
	
	void OnSavesLoaded()
	{
		this.LoadData();
		if (this.savesReloadCallback != null)
		{
			savesReloadCallback();
			savesReloadCallback = null;
		}
	}
	
	public void ReloadUserData(System.Action completeCallback)
	{
		Utils.DebugLog ("> SecureDataVo ReloadUserData!");
		// A second call made before the saves finish loading overwrites this field, so only the
		// latest callback runs; OnSavesLoaded runs it once and then clears it.
		savesReloadCallback = completeCallback;
		if(!MobileHandler.isSavesLoaded)
		{
			MobileHandler.LoadSavedGames (OnSavesLoaded);
		}
		else
		{
			OnSavesLoaded();
		}
	}
	
	public void SaveSecureData(System.Action saveCompleteCallback)
	{
		this.SaveLocalData();
		
		Utils.DebugLog ("> SecureDataVo SaveToVirtualStorage!");
		
		// Decrypts with the local password and encrypts again with the player-only one, which does
		// not depend on deviceId.
		string decodedData = GetDecodedData(encodedData, loginStatusEncription);
		string encriptedData = GetEncodedData(decodedData,EncryptType.PLAYER);
		
		MobileHandler.SaveGameData(encriptedData, saveCompleteCallback);
	}
	
	private void SaveLocalData() {
		PrefsData.Write (encodedData, this.GetStoreKey());
		PrefsData.Save ();
	}
	
	#endregion
	
	#region Encode & Decode
	string GetEncodedData(string decodedData, EncryptType encriptionType) {
		return AES.Encrypt(decodedData, GetDecodePass(encriptionType));
	}
	
	string GetDecodedData(string encodedData, EncryptType encriptionType) {
		return AES.Decrypt(encodedData, GetDecodePass(encriptionType));
	}
	
	/// <summary>
	/// The password is the MD5 of a fixed prefix joined with the player id, the device id plus the
	/// player id, or the device id; DEVICE takes the default branch.
	/// </summary>
	static string GetDecodePass(EncryptType encriptionType) {
		switch(encriptionType)
		{
			case EncryptType.PLAYER:
				return MD5Wrapper.Md5Sum("YOUR_SECURE_DATA_PASSWORD" + MobileHandler.playerId);						
			case EncryptType.PLAYER_DEVICE:						
				return MD5Wrapper.Md5Sum("YOUR_SECURE_DATA_PASSWORD" + MobileHandler.deviceId + MobileHandler.playerId);
			default:
				return MD5Wrapper.Md5Sum("YOUR_SECURE_DATA_PASSWORD" + MobileHandler.deviceId);
		}
	}
	#endregion

	/// <summary>
	/// Once the service is loaded, each player id gets its own storage key; before that, one shared
	/// key is used.
	/// </summary>
	private string GetStoreKey()
	{
		if(MobileHandler.isServiceLoaded)
			return MD5Wrapper.Md5Sum("secureData" + MobileHandler.playerId);
		else
			return "secureData";
	}
	
	
	
	#region GetParamValue & UpdateParamValue
	
	/// <summary>
	/// Replaces the first part that starts with param, or appends param:value if no part does, then
	/// rejoins the parts with semicolons; setting gameCurrency to 5 on the defaults changes only
	/// the first part, to gameCurrency:5.
	/// </summary>
	void UpdateParamValue(string param, string value) {
		bool isParamExist = false;
		string[] parts = GetDecodedData(encodedData, loginStatusEncription).Split(';');
		
		for(int i=0;i<parts.Length;i++)
		{
			if(parts[i].StartsWith(param))
			{
				parts[i] = param + ":" + value;
				isParamExist = true;
				break;
			}
		}
		
		string newData = string.Empty;
		for(int i=0;i<parts.Length;i++)
		{
			if(i > 0)
				newData += ";";
			newData += parts[i];
		}
		
		if(!isParamExist)
			newData += ";" + param + ":" + value;
		
		encodedData = GetEncodedData(newData, loginStatusEncription);
	}
	
	string GetParamValue(string param) {
		string[] parts = GetDecodedData(encodedData,loginStatusEncription).Split(';');
		for(int i=0;i<parts.Length;i++)
		{
			if(parts[i].StartsWith(param))
			{
				// Returns the text between the first colon and any second one, so hintTs:0 gives
				// 0.
				return parts[i].Split(':')[1];
			}
		}
		
		// The getters treat this empty result as their default.
		return string.Empty;
	}
	#endregion
	
	static public string virtualTestSave
	{
		get{
			return null;		
		}
	}
}
