//$relocale utf8

using UnityEngine;
using System;

/// <summary>
/// Common popups for all scenes.
/// </summary>
public class CommonUI : ClipUI
{	
	#region -- private members ------------------------------------------------

	/// <summary>
	/// Runs the coroutine loads requested through LoadResource. Main uses it to fetch the game and
	/// interface prefabs.
	/// </summary>
	private ResourceLoader loader = null;

    /// <summary>
    /// Overlay toggled by lockScreen. Main.lockScreen forwards here, and HintProductItem raises it
    /// during a purchase.
    /// </summary>
    private LockImageScreen screenLock = null;
	
	#endregion


	#region -- override methods ------------------------------------------------

	/// <summary>
	/// The container stays visible while the lock overlay starts hidden. screenLock must have been
	/// found by OnChildParse.
	/// </summary>
	protected override void OnInit ()
	{
		base.OnInit ();

        visible = true;

        screenLock.visible = false;
	}

	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name) 
		{
            case "Alert":
                // The Alert node itself gets no component. Instead it is passed with GetAlertsGui
                // to ParseChildrens, and GetAlertsGui registers each popup with Alert by its name.
                ParseChildrens(child, GetAlertsGui);
                return ChildrenParseResult.CONTINUE;

            case "LoadingScreen":
                // No reference is kept to LoadingScreenUI or ShopUI here. LoadingScreenUI is
                // reached through its own static methods.
                ClipUI.AddComponent<LoadingScreenUI>(child);
                return ChildrenParseResult.CONTINUE;

            case "ResourceLoader":
                loader = ClipUI.AddComponent<ResourceLoader>(child);
                return ChildrenParseResult.CONTINUE;

            case "ScreenLock":
                screenLock = ClipUI.AddComponent<LockImageScreen>(child);
                return ChildrenParseResult.CONTINUE;

            case "Shop":
                ClipUI.AddComponent<ShopUI>(child);
                return ChildrenParseResult.CONTINUE;
		}

		return base.OnChildParse (child, index);
	}

    /// <summary>
    /// Children with any other name are ignored.
    /// </summary>
    private void GetAlertsGui(Transform child)
    {
        if (child.name == "Alert1Button")
        {
            Alert.alert1ButtonUI = child;
        }
        else if (child.name == "Alert2Button")
        {
            Alert.alert2ButtonUI = child;
        }
        else if (child.name == "Alert3Button")
        {
            Alert.alert3ButtonUI = child;
        }
    }

    /// <summary>
    /// Passes straight to the one ResourceLoader, so every caller shares that loader's single
    /// pending request.
    /// </summary>
    public void LoadResource(string resourcePath, Action<GameObject> completeCallback, bool instantiate = true)
    {
        loader.LoadResource(resourcePath, completeCallback, instantiate);
    }

    public bool lockScreen 
    {
        get
        {
            return screenLock.visible;
        }
        set
        {
            screenLock.visible = value;
        }
    }
	#endregion

    #region -- share ----------------------------------------------------------
    public static void OpenVkUrl()
    {
        Application.OpenURL("https://vk.com/example_game_page");
    }

    public static void OpenFbUrl()
    {
        Application.OpenURL("https://www.facebook.com/groups/000000000000000/");
    }

    public static void OpenRateUrl()
    {
        // The flag is set before the page opens, whether or not the user goes on to rate.
        ClientDataVo.userData.rateClicked = true;
        Application.OpenURL("market://details?id=com.example.SpotlightRoomEscape");
    }

    public static void facebookShare(string linkUrl, string linkCaption, string url, string linkName)
    {
        FacebookManager.Instance.feedShare(linkUrl, linkCaption, url, linkName);
    }
    #endregion
}
