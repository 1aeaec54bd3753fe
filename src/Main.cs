//$relocale utf8

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Root of the scene. It finds its children by name, runs the start-up chain, and swaps the game
/// and interface prefabs under the scaled container.
/// </summary>
public class Main : ClipUI
{
	#region -- self reference -------------------------------------------------
	/// <summary>
	/// Vertical gap in pixels left above and below the scaled container within the area above the
	/// banner. FixScreenSize sets it.
	/// </summary>
	public static float screenShiftY = 0;

    /// <summary>
    /// Size and offset of the scaled container, recomputed by FixScreenSize.
    /// </summary>
    public static Rect scaledRect;

    public static Rect viewRect;

    private static Main instance = null;
    #endregion

    private GameUI gameUI = null;

    private UserInterface userInterface = null;

	public float bannerHeight = 50;

    private CommonUI commonUI = null;

    private AudioManager audioManager = null;

    private ButtonUI adButton = null;

    private RectTransform container = null;

    private Canvas canvas = null;

    private MobileHandler mobileWrapper = null;

	/// <summary>
	/// Becomes true only after the locale loads. Before that, FixScreenSize returns early, so
	/// UpdateScreenSize calls made during start-up do nothing.
	/// </summary>
	private bool allInited = false;

    /// <summary>
    /// Start-up is a chain of callbacks. OnInit starts the mobile API, OnMobileApiInited loads
    /// saved games, ContinueInit loads data and asks for the locale code, and LocaleInfoLoaded
    /// finishes by sizing the screen and loading the interface. The loading screen shown here stays
    /// up until UILoaded hides it.
    /// </summary>
    protected override void OnInit ()
	{
		base.OnInit ();

		Utils.DebugLog("> Main: OnInit");

        LoadingScreenUI.Show();

        instance = this;

        canvas = GetComponent<Canvas>();

        mobileWrapper = new MobileHandler();
		// adButton must already have been found by OnChildParse, because it is handed to the
		// mobile handler here.
		mobileWrapper.Initialize(OnMobileApiInited, adButton);
	}

	private void OnMobileApiInited() 
	{
		Utils.DebugLog("> Main: OnMobileApiInited");

		MobileHandler.LoadSavedGames(ContinueInit);
	}

	private void ContinueInit() 
	{
		Utils.DebugLog("> Main: Device id: " + MobileHandler.deviceId);

        ClientDataVo.LoadGameData();

        // Closing the game leads to DestroyGame, which loads the interface. Closing the interface
        // leads to DestroyUI, which loads the game.
        ClientDataVo.gameCloseCallback = DestroyGame;
        ClientDataVo.uiCloseCallback = DestroyUI;

        DOTween.Init();

		MobileHandler.LoadLocaleCode(LocaleInfoLoaded);
	}

	private void LocaleInfoLoaded(string languageCode) 
	{
		TextAsset locale = Resources.Load<TextAsset>("locale");

		Locale.Init(locale, languageCode);
		
		allInited = true;

		FixScreenSize(ClientDataVo.userData.disableAdvertisements);

        audioManager.Init();

		PlayMainMusic();

        // No game has been loaded yet, so this only unloads unused assets and loads the interface.
        DestroyGame();

		// The promo request runs at each start-up until one request succeeds.
		if (!ClientDataVo.userData.tdp4PromoSended) 
		{
			StartCoroutine("tdp4ReqSender");
		}
	}

    protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		string name = child.name;

		switch (name) 
		{
            case "ScaleContainer":
                container = child.GetComponent<RectTransform>();
                return ChildrenParseResult.CONTINUE;

            case "Common":
                commonUI = ClipUI.AddComponent<CommonUI>(child);
                return ChildrenParseResult.CONTINUE;

            case "AudioManager":
                audioManager = child.gameObject.AddComponent<AudioManager>();
                return ChildrenParseResult.CONTINUE;

            case "AdButton":
                adButton = ClipUI.AddComponent<ButtonUI>(child);
                return ChildrenParseResult.CONTINUE;
		}
		
		return base.OnChildParse (child, index);
	}

    public override void Localize()
    {
        base.Localize();

        adButton.label = Locale.remove_ads_label;
    }

    public static float canvasScale = 1.0f;

    public static float advertExcludeRectScale = 1.0f;

    /// <summary>
    /// Does nothing until start-up finishes. It sets the camera so its vertical view spans the
    /// screen height in world units, one unit per pixel. It then scales the container to fit the
    /// area above the banner and moves the shared popups, the game and the interface to match.
    /// </summary>
    private void FixScreenSize(bool hideBanner) 
    {
        if (!allInited)
        {
            return;
        }

        this.transform.localScale = Vector3.one;

        Vector2 containerRectSize = container.sizeDelta;
        Vector2 screenRealRectSize = new Vector2(Screen.width, Screen.height);

        canvas.worldCamera.rect = new Rect(Vector2.zero, screenRealRectSize); 
        canvas.worldCamera.orthographicSize = screenRealRectSize.y / 2;

        rectSize = screenRealRectSize;
        
        float containerAspect = containerRectSize.x / containerRectSize.y;
        
        float advertBannerHeight = 0;
        canvasScale = 1;
        
        if (!hideBanner)
        {
            advertBannerHeight = MobileHandler.bannerHeight;
            Utils.DebugLog("> Main Banner height: " + advertBannerHeight);
        }
        
        // Fits by height when the area above the banner is wider than the container, otherwise by
        // width. For example, a 1280x720 container on a 1280x1024 screen with a 50-pixel banner
        // gives 1280/974, about 1.31, which is below 1.78, so canvasScale is 1280/1280 = 1.
        float screenAspectWithoutBanner = screenRealRectSize.x / (screenRealRectSize.y - advertBannerHeight);
        if (screenAspectWithoutBanner > containerAspect)
        {
            canvasScale = (screenRealRectSize.y - advertBannerHeight) / containerRectSize.y;
        }
        else if (screenAspectWithoutBanner <= containerAspect)
        {
            canvasScale = screenRealRectSize.x / containerRectSize.x;
        }
        
        float screenWidth = screenRealRectSize.x;
        float screenHeight = screenRealRectSize.y;

        float screenAspect = screenWidth / screenHeight;

        advertExcludeRectScale = 1;

        // Chosen so that commonUI, scaled by this value times canvasScale, fits the whole screen
        // with the banner ignored. In the example above it is 1280 / 1280 / 1 = 1.
        if (screenAspect >= containerAspect)
        {
            advertExcludeRectScale = screenHeight / containerRectSize.y / canvasScale;
        }
        else if (screenAspect < containerAspect)
        {
            advertExcludeRectScale = screenWidth / containerRectSize.x / canvasScale;
        }
        
        container.transform.localScale = Vector3.one * canvasScale;

        viewRect = canvas.worldCamera.rect;
        Vector2 changedSize = container.rect.size * canvasScale;
        // Half of the leftover height. In the example, (1024 - 50 - 720) / 2 = 127, so the
        // container moves down 127 pixels. When there is no leftover, the anchored positions stay
        // as they were.
        screenShiftY = (screenRealRectSize.y - advertBannerHeight - changedSize.y) / 2;
        Vector2 shiftPoint = new Vector2();
        shiftPoint.x = 0;
        shiftPoint.y = 0;
        if (screenShiftY > 0)
        {
            shiftPoint.y = -screenShiftY;
            container.anchoredPosition = shiftPoint;
        }
        
        scaledRect = new Rect(shiftPoint, changedSize);

        if (commonUI != null)
        {
            commonUI.transform.localScale = Vector3.one * advertExcludeRectScale * canvasScale;
            if (screenShiftY > 0)
            {
                commonUI.rectTransform.anchoredPosition = shiftPoint;
            }
        }

        if (gameUI != null)
        {
            gameUI.FixAdvertPosition();
        }

        if (userInterface != null)
        {
            userInterface.FixAdvertPosition();
        }

		// The loading screen is recentered after the rescale.
		LoadingScreenUI.Centrialize();
    }
    
    /// <summary>
    /// Unity calls this on pause and resume. It is ignored until OnInit has created the handler.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {   
        if (mobileWrapper != null)
        {
            mobileWrapper.ChangedPauseState(paused);
        }
    }
    
    /// <summary>
    /// Shows the loading screen and frees the interface's textures and object. It then loads the
    /// game prefab the first time or reopens the existing one, and shows the banner.
    /// </summary>
    private void DestroyUI() 
    {
        LoadingScreenUI.Show();
        if (userInterface != null) 
        {
            TextureCleaner.UnloadAllTextures(userInterface.gameObject);
            userInterface.Destroy();
        }
        Resources.UnloadUnusedAssets();
        if (gameUI == null)
        {        
            commonUI.LoadResource("Prefabs/Game", GameLoaded);
        }
        else
        {
            GameLoaded(gameUI.gameObject);
        }

        MobileHandler.ShowBanner();
    }
    
    /// <summary>
    /// Mirror of DestroyUI: it saves the level time, frees the game, then loads or reopens the
    /// interface. UILoaded later hides the loading screen and the banner.
    /// </summary>
    private void DestroyGame() 
    {
        Utils.DebugLog("> Main: DestroyGame");

        LoadingScreenUI.Show();
        ClientDataVo.userData.updateLevelTime();

        if (gameUI != null) 
        {
            TextureCleaner.UnloadAllTextures(gameUI.gameObject);
            gameUI.Destroy();
        }
        Resources.UnloadUnusedAssets();
        if (userInterface == null) 
        {
            Utils.DebugLog("> Main: LoadResource Prefabs/UserInterface");

            commonUI.LoadResource("Prefabs/UserInterface", UILoaded);
        }
        else
        {
            UILoaded(userInterface.gameObject);
        }
    }
    
    private void GameLoaded(GameObject loadedObject) 
    {
        gameUI = ClipUI.AddComponent<GameUI>(loadedObject);
        // Passing false keeps the prefab's own local layout under the scaled container.
        gameUI.transform.SetParent(container, false);
        gameUI.Open();        
    }
    
    private void UILoaded(GameObject loadedObject) 
    {
        Utils.DebugLog("> Main: UILoaded");

        userInterface = ClipUI.AddComponent<UserInterface>(loadedObject);
        userInterface.transform.SetParent(container, false);
        userInterface.Open();

        LoadingScreenUI.Hide();
        
        MobileHandler.HideBannder();
    }

    public static void updateHintsCount()
    {
        if (instance != null) 
        {
            instance.gameUI.updateHintsCount();
        }
    }

    public static void UpdateScreenSize() 
    {
        if (instance != null) 
        {
            instance.FixScreenSize(ClientDataVo.userData.disableAdvertisements);
        }
    }

    /// <summary>
    /// Reads false and ignores writes until both Main and its CommonUI exist.
    /// </summary>
    public static bool lockScreen
    {
        get
        {
            if (instance != null && instance.commonUI != null) 
            {
                return instance.commonUI.lockScreen;
            }
            return false;
        }
        set
        {
            if (instance != null && instance.commonUI != null) 
            {
                instance.commonUI.lockScreen = value;
            }
        }
    }

    public static void PlayMainMusic()
    {
        // Levels up to 5 play the first track, so currentLevel 5 still gets The Awakening and
        // level 6 switches to the second.
        string audioClip = ClientDataVo.userData.currentLevel <= 5 ? "The Awakening" : "The Secret Story";
        AudioManager.PlaySound(audioClip, true, 1);
    }

    public static void StopMainMusic()
    {
        AudioManager.StopMusic();
    }

	/// <summary>
	/// Falls back to 50, the field's own default, when no Main exists.
	/// </summary>
	public static float bannerInitHeight 
	{ 
		get
		{ 
			if (instance != null) 
			{
				return instance.bannerHeight;
			}
			return 50;
		} 
	}
	/// <summary>
	/// Sends the stored promo code and records success only when the request reports no error. A
	/// failed send is therefore tried again on the next start-up.
	/// </summary>
	private IEnumerator tdp4ReqSender() 
	{
		WWW wwwLoader = new WWW("https://dev.publisher.example/service/promoCode/unique/create?code=" + ClientDataVo.userData.tdp4PromoCode + "&secret=" + System.Environment.GetEnvironmentVariable("PROMO_SERVICE_SECRET"));
		yield return wwwLoader;
		ClientDataVo.userData.tdp4PromoSended = string.IsNullOrEmpty(wwwLoader.error);
		
		Utils.DebugLog("Sended promo: " + ClientDataVo.userData.tdp4PromoCode + " success: " + ClientDataVo.userData.tdp4PromoSended + ", error: " + wwwLoader.error);
	}
}
