/*
 * Per-level hint controller: `LevelLoaded` picks a hint object for the current level, and
 * `UpdateHintStep` regenerates the hint, pushes availability and currency text to subscribers, and
 * cancels any download for a hint that is no longer current. Accepting the popup either skips,
 * plays an already present video, downloads it free or paid, or sends the player to the shop. A
 * paid download is charged only after it succeeds, and the video plays after the save completes.
 * The static `instance` lets item scripts call `UpdateHint` without holding a reference.
 */
using UnityEngine;

public class HintUI : ClipUI
{
	 public HintLoader hintLoader;
	 HintPopupUI hintPopupUI;
	 HintLoadingPanelUI loadingPanelUI;
	 CommonHint levelHint;
     
    static HintUI instance;
	protected override void OnInit ()
	{
		base.OnInit ();
        instance = this;
		// hintLoader is assigned externally, while loadingPanelUI and hintPopupUI come only from
		// OnChildParse; all three must be set before this runs.
		hintLoader.Init();
		loadingPanelUI.cancelCallback = OnLoadCanceled;
		hintPopupUI.acceptCallback = OnHintAccept;
	}

	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name)
		{
			// Child names must match exactly, including this spelling; any other name falls
			// through to the base parser.
			case "LoadinScreen" :
			loadingPanelUI = AddComponent<HintLoadingPanelUI>(child);
			return ChildrenParseResult.CONTINUE;
			case "HintPopup" :
			hintPopupUI = AddComponent<HintPopupUI>(child);
			return ChildrenParseResult.CONTINUE;			
		}
		return base.OnChildParse (child, index);
	}
	
	public bool isHintAvailable
	{
		get {
			// Throws if LevelLoaded has not run yet, because levelHint is still null.
			return levelHint.isHintAvailable;
		}
	}
	
	public void LevelLoaded()
	{
		// Levels 1 to 8 get dedicated hint classes; any other level number, e.g. 9 or 0, falls
		// back to CommonHint.
		switch (ClientDataVo.userData.currentLevel)
		{
			case 1 :
				levelHint = new Level1Hint();
				break;
			case 2 :
				levelHint = new Level2Hint();
				break;
			case 3 :
				levelHint = new Level3Hint();
				break;
			case 4 :
				levelHint = new Level4Hint();
				break;
			case 5 :
				levelHint = new Level5Hint();
				break;
			case 6 :
				levelHint = new Level6Hint();
				break;
			case 7 :
				levelHint = new Level7Hint();
				break;	
			case 8 :
				levelHint = new Level8Hint();
				break;
			default	:
				levelHint = new CommonHint();
				break;	
		}
		
		UpdateHintStep();
	}
	
	void UpdateHintStep()
	{
		// The previous hint reference is kept so a download for a hint replaced by GenerateHint
		// can be cancelled below.
		HintDataVo oldData = levelHint.hintData;
	    levelHint.GenerateHint();

        if (_hintUpdatedCallback != null)
			_hintUpdatedCallback(levelHint.isHintAvailable);

        if (_hintsCountCallback != null)
            _hintsCountCallback(ClientDataVo.userData.hasUnlimitedItem ? "∞" : ClientDataVo.userData.gameCurrency.ToString());

        if (_hintTweenUpdatedCallback != null)
            _hintTweenUpdatedCallback(levelHint.isHintAvailable);

        if (oldData != levelHint.hintData)
			hintLoader.CancelLoad();

		if (levelHint.isHintAvailable)
		{
			Utils.DebugLog("Hint url: " + levelHint.hintData.hintUrl);
		}
		
		hintPopupUI.UpdateHint(levelHint.hintData);
	}
	
	bool increaseCashOnHint;
	void OnHintAccept()
	{
		Utils.DebugLog("> HintUI OnHintAccept isHintAvailable: " + isHintAvailable.ToString());
		increaseCashOnHint = false;
		if (isHintAvailable)
		{
			// && binds tighter than ||, so this reads: hint file already present, or (skip enabled
			// and affordable). A present file plays without any charge.
			if (hintLoaded || skip && (ClientDataVo.userData.hasUnlimitedItem || ClientDataVo.userData.gameCurrency >= levelHint.hintData.price))
			{
				if (skip)
					SkipHint();
				else
					PlayHintVideo();
			}
			else if(ClientDataVo.userData.hasUnlimitedItem)
			{
				LoadHint();
			}
			else if (ClientDataVo.userData.gameCurrency >= levelHint.hintData.price)
			{
				// The charge is deferred to OnHintLoaded, so a failed or cancelled download costs
				// nothing.
				increaseCashOnHint = true;
				LoadHint();
			}
			else
			{
                hintPopupUI.Close();
				// The popup is closed first and its Open method is handed to the shop as the
				// callback.
				ShopUI.ShowShop(hintPopupUI.Open);
			}
		}
	}
	
	void LoadHint()
	{
		loadingPanelUI.Open();
		// activeHintData equals levelHint.hintData here, because OnHintAccept only gets this far
		// when a hint is available.
		hintLoader.LoadHint(activeHintData, OnHintLoaded);
	}
	
	void OnHintLoaded(bool success)
	{
		if (success)
		{
			if (increaseCashOnHint)
			{
				// Cancelling is blocked once payment starts. Example: balance 10, price 3 leaves
				// 7, and the video plays only when the secure save calls back.
				loadingPanelUI.allowCanceling = false;
				ClientDataVo.userData.gameCurrency -= levelHint.hintData.price;
				ClientDataVo.userData.SaveSecureData(PlayHintVideo);
				NetworkService.saveSession(NetworkService.BALANCE_SOURCE_USE_HINT);
			}
			else
				PlayHintVideo();
		}
		else
		{
			loadingPanelUI.Close();
			Alert.Show1Button(Locale.ethernet_connection_fail_label, Locale.ethernet_connection_fail_text, null);
		}
		
		// Reset on every outcome, so a later free load is never charged.
		increaseCashOnHint = false;
	}
	
	void PlayHintVideo()
	{
		Utils.DebugLog("> HintUI PlayHintVideo ID = " + levelHint.hintData.hintId);
		// PlayVideo does nothing while a download is still running, but the panel is closed and
		// the statistic sent anyway.
		hintLoader.PlayVideo(levelHint.hintData);
        MobileHandler.SendStatisticEvent("Hint", "Play", "Level_" + ClientDataVo.userData.currentLevel + "_Hint_" + levelHint.hintData.hintId);
		loadingPanelUI.Close();
	}
	
	void SkipHint()
	{
		Utils.DebugLog("> HintUI SkipHint ID = " + levelHint.hintData.hintId);
		// Skipping sends the same "Play" statistic event as watching the video.
		levelHint.hintData.SkipHint();
        MobileHandler.SendStatisticEvent("Hint", "Play", "Level_" + ClientDataVo.userData.currentLevel + "_Hint_" + levelHint.hintData.hintId);
		loadingPanelUI.Close();
	}
	
	public bool hintLoaded
	{
		get {
			// Both accessors report false when the current hint has no data.
			if (levelHint.hintData != null)
				return levelHint.hintData.isHintExist;
			return false;
		}
	}
	
	public bool skip
	{
		get {
			if (levelHint.hintData != null)
				return levelHint.hintData.skip;
			return false;
		}
	}
	
	public bool isHintPanelActive
	{
		get { return Alert.isAlertActive || loadingPanelUI.visible; }
	}

	void OnLoadCanceled()
	{
		hintLoader.CancelLoad();
		loadingPanelUI.Close();
	}

	public System.Action hintBtnCallback
    {
		get { return hintPopupUI.Open; }
	}
	
    public static HintDataVo activeHintData {
		get {
            // Returns null when there is no instance, no level hint, or no available hint, so
            // callers must null-check.
            if (instance != null && instance.levelHint != null && instance.levelHint.isHintAvailable)
                return instance.levelHint.hintData;
            return null;
        }
	}

    public static void UpdateHint()
    {
        if (instance != null)
            instance.UpdateHintStep();
    }

    System.Action<bool> _hintUpdatedCallback;
    /// <summary>
    /// Write-only setters; only one subscriber per callback is kept, and each assignment replaces
    /// the last.
    /// </summary>
    public System.Action<bool> hintUpdatedCallback { set { _hintUpdatedCallback = value; } }

    System.Action<string> _hintsCountCallback;
    public System.Action<string> hintsCountCallback { set { _hintsCountCallback = value; } }

    System.Action<bool> _hintTweenUpdatedCallback;
	public System.Action<bool> hintTweenUpdatedCallback { set { _hintTweenUpdatedCallback = value; } }
}
