/*
 * Holds a player's progress and writes each change to PrefsData straight away. Per-level state
 * (completed quest steps, collected and used items, level time) is stored under keys that take a
 * _N suffix for levels above 1, so currentLevel must be set before LoadLevelData reads them.
 * Level-1 puzzle values and ten indexed cached params have keys of their own, and ResetProgress
 * clears one level's state. Currency, advert, hint and timestamp values are delegated to a
 * SecureDataVo, which LoadUserData loads and SaveSecureData stores.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chooses which ids go into SecureDataVo's password: the player id, the device id plus the player
/// id, or the device id.
/// </summary>
public enum EncryptType
{
	PLAYER  	 = 1,
	PLAYER_DEVICE= 2,
	DEVICE		 = 3
}

public class UserDataVo {
	
	/// <summary>
	/// Its getters return defaults until LoadUserData calls LoadData.
	/// </summary>
	private SecureDataVo secureData = new SecureDataVo();	
	
	private string _accoundId = string.Empty;
	private float _timerPass = 0.0f;
	private int _telephoneRing = 0;
	/// <summary>
	/// Quest steps completed in the current level, stored as int.
	/// </summary>
	private List<int> completedList = new List<int>();
	private List<int> _collectedItems = new List<int>();
	private List<int> _usedItems = new List<int>();
	private List<int> _completedLevelList = new List<int>();
	private bool _rateClicked = false;
	private bool _tdp4PromoSended = false;
	private float _levelTime = 0.0f;
	private float _sessionStartPlayingTime = 0.0f;
	
	/// <summary>
	/// Level 1 uses unsuffixed keys, and level N above 1 appends _N, as in completedQuests_3.
	/// </summary>
	public int currentLevel = 1;
	
	private string _safeCode = string.Empty;
	
	public UserDataVo() {
		
	}
	
	public void LoadUserData() {
		// Only global values are read here; per-level state comes from LoadLevelData.
		PrefsData.ReadBool(ref _tdp4PromoSended,"tdp4PromoSended");
		PrefsData.ReadBool(ref _rateClicked,"rateClicked");
		
		PrefsData.ReadList(ref _completedLevelList,"completedLevelList");
		
		secureData.LoadData();
	}
	
	public void LoadLevelData() {
		completedList.Clear();
		_collectedItems.Clear();
		_usedItems.Clear();
		
		// Opens a play session that updateLevelTime later adds to _levelTime.
		_sessionStartPlayingTime = Time.realtimeSinceStartup;
		
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		// The timer, phone ring and safe code are loaded only for level 1, and a safe code is
		// created if none is stored.
		if(currentLevel == 1) {
			PrefsData.ReadFloat(ref _timerPass,"timerPass");
			PrefsData.ReadInt(ref _telephoneRing,"telephoneRing");
			PrefsData.ReadString(ref _safeCode,"cachedSafeCode");
			CheckSafeCode();
		}
		
		// Cached params use the same ten keys on every level.
		LoadCachedParams();
		
		PrefsData.ReadList(ref completedList,"completedQuests" + code);
		PrefsData.ReadList(ref _collectedItems,"collectedItems" + code);
		PrefsData.ReadList(ref _usedItems,"usedItems" + code);
		PrefsData.ReadFloat(ref _levelTime,"levelTime" + code);
		
		// Levels 6 and 7 hand out their promo item unless it is already collected or used, so it
		// comes back only while unused.
		if(currentLevel == 6) {
			if(!_collectedItems.Contains((int)QuestItemType.PROMO_CAT_DOLL) && !_usedItems.Contains((int)QuestItemType.PROMO_CAT_DOLL))
				_collectedItems.Add((int)QuestItemType.PROMO_CAT_DOLL);				
		}else if(currentLevel == 7 ) {
			if(!_collectedItems.Contains((int)QuestItemType.PROMO_CROCO_KEY) && !_usedItems.Contains((int)QuestItemType.PROMO_CROCO_KEY))
				_collectedItems.Add((int)QuestItemType.PROMO_CROCO_KEY);
		}
	}
	
	/// <summary>
	/// Clears the slots from..to inclusive, in memory and in storage; passing the same value twice
	/// clears one slot, as level 5 does.
	/// </summary>
	private void ResetCachedParamsRange(CachedParam from, CachedParam to)
	{
		for(int i = (int)from; i <= (int)to; i++)
		{
			cachedParams[i] = null;			
			PrefsData.Write(string.Empty, "CachedParam_" + i);
		}
		PrefsData.Save ();
	}
	
	/// <summary>
	/// Indexed by CachedParam value, so the values used must be 0 to 9.
	/// </summary>
	private string[] cachedParams = new string[10];
	private void LoadCachedParams()
	{
		for(int i = 0; i < cachedParams.Length; i++) {
			cachedParams[i] = null;
			PrefsData.ReadString(ref cachedParams[i], "CachedParam_" + i);
		}
	}
	
	public void WriteCachedParam(CachedParam type, string value)
	{
		cachedParams[(int)type] = value;
		
		PrefsData.Write (value, "CachedParam_" + (int)type);
		PrefsData.Save ();
	}
	
	public string GetCachedParam(CachedParam type, string defValue)
	{
		// Null and empty both fall back to defValue, so a slot emptied by ResetCachedParamsRange
		// reads as the default.
		if(cachedParams[(int)type] == null || cachedParams[(int)type] == string.Empty) {
			return defValue;
		} else {
			return cachedParams[(int)type];
		}
	}
	
	private void CheckSafeCode() {
		if( _safeCode == null || _safeCode == string.Empty) {
			// Four digits, each from Random.Range(0,10), which excludes 10; they are concatenated
			// as text, so a code such as 0471 keeps its leading zero.
			_safeCode = Random.Range(0,10) + "" + Random.Range(0,10) + "" + Random.Range( 0, 10) + "" + Random.Range(0,10);
			PrefsData.Write(_safeCode,"cachedSafeCode");
			PrefsData.Save ();
		}
	}
	
	public void QuestCompleted(QuestStep step) {
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		completedList.Add((int)step);
		PrefsData.Write (completedList, "completedQuests" + code);
		PrefsData.Save ();
	}
	
	public void QuestRemoved(QuestStep step) {
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		completedList.Remove((int)step);
		PrefsData.Write (completedList, "completedQuests" + code);
		PrefsData.Save ();
	}
	
	public void ResetProgress(int levelId)
	{
		// Level ids of 0 or below leave everything unchanged.
		if(levelId <= 0) return;
		
		completedList.Clear ();
		_collectedItems.Clear ();
		_usedItems.Clear ();
		
		string code = string.Empty;
		if(levelId > 1)
			code = "_" + levelId;
		// Level 1 draws a new safe code and zeroes the timer and ring; levels 2, 3 and 5 clear
		// their cached param ranges; other levels clear only their lists.
		if(levelId == 1) 
		{
			_safeCode = string.Empty;
			CheckSafeCode ();
			
			_timerPass = 0.0f;
			_telephoneRing = 0;
			
			PrefsData.Write (_timerPass,"timerPass");
			PrefsData.Write (_telephoneRing,"telephoneRing");
		} else if(levelId == 2)
		{
			// Clears every CachedParam whose value lies between these two.
			ResetCachedParamsRange(CachedParam.LEVEL_2_BOOK_CODE, CachedParam.LEVEL_2_SECRET_TOGGLES_CODE);
			
		} else if(levelId == 3)
		{
			ResetCachedParamsRange(CachedParam.LEVEL_3_PAD_LOCK_CODE, CachedParam.LEVEL_3_POOL_BALL_4);
		} else if(levelId == 5) {
			
			ResetCachedParamsRange(CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS, CachedParam.LEVEL_5_SWITCHBOARD_LIGHTS);
			ResetCachedParamsRange(CachedParam.LEVEL_5_SWITCHBOARD_TOGGLES, CachedParam.LEVEL_5_SWITCHBOARD_TOGGLES);
		}
	
		// Writes the emptied lists and the current _levelTime under levelId's keys.
		PrefsData.Write (completedList,"completedQuests" + code);
		PrefsData.Write (_collectedItems,"collectedItems" + code);
		PrefsData.Write (_usedItems,"usedItems" + code);
		PrefsData.Write (_levelTime,"levelTime" + code);
		PrefsData.Save ();
	}
	
	public void LevelCompleted() {		
		// Adds the running session time before the level is reset.
		ClientDataVo.userData.updateLevelTime();
		
		// Each level is recorded once; the Save call at the end of ResetProgress follows this
		// write.
		if(!_completedLevelList.Contains(currentLevel)) {
			_completedLevelList.Add(currentLevel);
			
			PrefsData.Write(_completedLevelList,"completedLevelList");
		}
		
		ResetProgress(currentLevel);
	}
	
	public void saveCompletedLevelStars(int stars)
	{
		string paramName = "completedLevelStars_" + currentLevel;
		// Keeps the best result for a completed level: with 2 stars saved, 3 is written and 2
		// returns early. For a level not yet in the list, any value is written.
		if(_completedLevelList.Contains(currentLevel)) {		
			int savedStars = 0;
			PrefsData.ReadInt(ref savedStars, paramName);
			if(stars <= savedStars)
				return;
		}
		PrefsData.Write(stars, paramName);
	}
	
	public bool isQuestStepCompleted(QuestStep step) {		
		if(completedList.Contains((int)step))
			return true;
		
		return false;
	}
	
	public void PickedItem(QuestItemType item) {
		_collectedItems.Add((int)item);
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		PrefsData.Write (_collectedItems,"collectedItems" + code);
		PrefsData.Save ();
		
	}
	
	public void UnpickedItem(QuestItemType item) {
		_collectedItems.Remove((int)item);
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		PrefsData.Write(_collectedItems,"collectedItems" +code);
		PrefsData.Save ();
	}
	
	/// <summary>
	/// Moves the item from the collected list to the used list; both are written, followed by one
	/// Save.
	/// </summary>
	public void UseItem(QuestItemType item) {
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;		

		_collectedItems.Remove ((int)item);
		PrefsData.Write (_collectedItems, "collectedItems" + code);
		
		_usedItems.Add((int)item);		
		PrefsData.Write (_usedItems,"usedItems" + code);
		
		PrefsData.Save ();
	}
	
	public void UnUseItem(QuestItemType item) {
		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		
		_usedItems.Remove((int)item);
		PrefsData.Write(_usedItems,"usedItems" + code);
		
		PrefsData.Save ();
	}
	
	public bool HasItem(QuestItemType item) {
		return _collectedItems.Contains((int)item);
	}
	
	public bool HasUsedItem(QuestItemType item) {
		return _usedItems.Contains((int)item);
	}

	#region Getters & Setters	
	public List<int> collectedItems {
		get {
			return _collectedItems;
		}
	}
	
	public List<int> usedItems {
		get {
			return _usedItems;
		}
	}
	
	public string safeCode {
		get {
			return _safeCode;
		}
	}
	
	public float timerPass {
		get {
			return _timerPass;
		} set {
			_timerPass = value;
			PrefsData.Write(_timerPass,"timerPass");	
			PrefsData.Save ();
		}
	}
	
	public int telephoneRing {
		get {
			return _telephoneRing;
		} set {
			_telephoneRing = value;
			PrefsData.Write (_telephoneRing,"telephoneRing");	
			PrefsData.Save ();
		}
	}

	public void resetSessionStartPlayingTime() {
		_sessionStartPlayingTime = Time.realtimeSinceStartup;
	}
	
	public void resetLevelPlayingTime() {
		_levelTime = 0;	
		resetSessionStartPlayingTime();

		string code = string.Empty;
		if(currentLevel > 1)
			code = "_" + currentLevel;
		PrefsData.Write (_levelTime,"levelTime" + code);			
		PrefsData.Save ();
	}
	
	public void updateLevelTime() {
		// Runs only while a session is open and then closes it, so a second call adds nothing; a
		// start at 100 s and a current time of 160 s add 60 s.
		if(_sessionStartPlayingTime > 0.0f) {
			_levelTime += Time.realtimeSinceStartup - _sessionStartPlayingTime;
			_sessionStartPlayingTime = 0.0f;
			
			string code = string.Empty;
			if(currentLevel > 1)
				code = "_" + currentLevel;
			PrefsData.Write (_levelTime,"levelTime" + code);			
			PrefsData.Save ();
		}
	}
	
	public string levelTimeString {
		get {
			System.TimeSpan span = System.TimeSpan.FromSeconds(_levelTime);
			// 3725 seconds formats as 01:02:05; fractions of a second are dropped.
			return string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
		}
	}
	
	public bool IsLevelCompleted(int level)
	{
		// Level 0 is always reported as completed.
		if(level == 0) return true;
		return _completedLevelList.Contains(level);
	}
	
	public int lastCompletedLevel
	{
		get{
			// The highest level number in the list, or 0 when the list is empty.
			int lastLevel = 0;
			for(int i = 0; i < _completedLevelList.Count; i++) {
				if(lastLevel < _completedLevelList[i])
					lastLevel = _completedLevelList[i];
			}
			return lastLevel;
		}
	}

	public string accoundId {
		get {
			// Fetched from AccountManager when empty and kept afterwards.
			if(string.IsNullOrEmpty(_accoundId))
				_accoundId = Singleton<AccountManager>.Instance.getCurrentUserAccount();
			return this._accoundId;
		}
		set {
			_accoundId = value;
		}
	}
	
		
	public int gameCurrency {
		get {
			if(secureData == null)
				return 0;
			return secureData.gameCurrency;
		}
		set {
			if(secureData != null)
				secureData.gameCurrency = value;
		}
	}
	
	public bool disableAdvertisements {
		get {
			if(secureData == null)
				return false;
			return secureData.disableAdvertisements;
		}
		set {
			if(secureData != null)
				secureData.disableAdvertisements = value;
		}
	}
	
	public int watchedAdverts {
		get {
			if(secureData == null)
				return 0;
			return secureData.watchedAdverts;
		}
		set {
			if(secureData != null)
				secureData.watchedAdverts = value;
		}
	}
	
	public long hintTs {
		get {
			if(secureData == null)
				return 0;
			return secureData.hintTs;
		}
		set {
			if(secureData != null)
				secureData.hintTs = value;
		}
	}
	
	public bool hasUnlimitedItem {
		get {
			if(secureData == null)
				return false;
			return secureData.hasUnlimitedItem;
		}
		set {
			if(secureData != null)
				secureData.hasUnlimitedItem = value;
		}
	}
	
	public long saveTs {
		get {
			if(secureData == null)
				return 0;
			return secureData.saveTs;
		}
		set {
			if(secureData != null)
				secureData.saveTs = value;
		}
	}
	
	#endregion

	
	public void ItemPurchaseCompleted(string itemName, bool success, System.Action saveDataCallback) {
		Utils.DebugLog(">UserDataVo ItemPurchaseCompleted");
		if(success)
		{
			// Read before the flags change, so the banner is hidden only if adverts were showing
			// before this purchase.
			bool advertVisible = !disableAdvertisements && !hasUnlimitedItem;
			int iapType = 0;
			int purchaseHintAmount = 0;

			// hints_pack_18 adds 18 to gameCurrency; an unknown name leaves iapType 0 and adds
			// nothing, but every successful purchase still disables adverts.
			switch (itemName) {
				case "hints_pack_0":
				{ 
					iapType = 4;
					break; 
				}
				
				case "hints_pack_8":    
				{ iapType = 1;purchaseHintAmount = 8; break; }
				
				case "hints_pack_18":   
				{ iapType = 1;purchaseHintAmount = 18; break; }
				
				case "hints_pack_30":   
				{ iapType = 1;purchaseHintAmount = 30; break; }
				
				case "hints_pack_unlim":
					{ 
						hasUnlimitedItem = true;
						iapType = 5;
						break; 
						
					}
			}
			
			gameCurrency += purchaseHintAmount;
			disableAdvertisements = true;

			if(advertVisible) {
				MobileHandler.HideBannder();
				Main.UpdateScreenSize();
			}
			
			SaveSecureData(saveDataCallback);
			
			// Sends the new total and flags after the save has been started.
			NetworkService.savePayment(itemName, gameCurrency, hasUnlimitedItem, iapType);			
		}
	}
	
	public void SaveSecureData(System.Action saveCompleteCallback)
	{
		if(secureData != null)
		{
			secureData.SaveSecureData(saveCompleteCallback);
		}

		// Runs even when secureData is null.
		Main.updateHintsCount();
	}
	
	public void ReloadUserData(System.Action completeCallback)
	{
		if(secureData != null)
		{
			secureData.ReloadUserData(completeCallback);
		}
	}
	
	public bool rateClicked {
		get{
			return _rateClicked;
		} set {
			// Writes only when the value changes.
			if(_rateClicked != value) {
				_rateClicked = value;
				PrefsData.Write(_rateClicked,"rateClicked");
				PrefsData.Save();
			}
		}
	}
	
	public float levelTime
	{
		get{
			return _levelTime;
		}
	}

	public bool tdp4PromoSended {
		get { return _tdp4PromoSended; }
		set { 
			_tdp4PromoSended = value;
			// Only true is stored; setting false changes the in-memory value alone.
			if(value)
				PrefsData.Write(_tdp4PromoSended, "tdp4PromoSended");
		}
	}

	public string tdp4PromoCode {
		get { 
			// The first six characters of the device id's MD5 sum, so the code stays the same on
			// one device.
			return MD5Wrapper.Md5Sum(MobileHandler.deviceId).Substring(0, 6); 
		}
	}

}
