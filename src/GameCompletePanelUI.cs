/*
 * Ends a level with a panel showing the level's image, the completion time, an estimated place and
 * 1 to 5 stars, and saves the star count. Place and stars come from the ratio of the player's time
 * to a per-level average in LEVELS_AVERAGE_DURATION, with a larger ratio meaning slower. Both
 * arrays are indexed by currentLevel - 1, so levels start at 1 and need an entry in each. Closing
 * opens the interstitial on the last level and otherwise invokes gameCloseCallback.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameCompletePanelUI : PanelUI 
{
	
	private ButtonUI vkButton;
	private ButtonUI fbButton;
	
	
	private LabelUI titleLabel;
	private LabelUI textLabel;
	private Image levelImage;
	private Transform starsPanel;
	private const int MIN_PLACE = 25;
	private const int MAX_PLACE = 2000;
	
	/// <summary>
	/// Star thresholds in order: a ratio up to 0.75 earns 5 stars, up to 1 earns 4, up to 1.5 earns
	/// 3, up to 2 earns 2, and anything slower earns 1.
	/// </summary>
	private static float[] STARS_COEFFICIENTS = new float[]{0.75f, 1f, 1.5f, 2f};
	private static float[] LEVELS_AVERAGE_DURATION = new float[]{980f, 1340f, 1800f, 2280f, 3840f, 2700f, 2700f, 3600f};
	
	public Sprite[] levelCompleteScreens;
	public InterstitialPanelUI interstitialPanelUI;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		visible = false;
		vkButton.clickCallback = new Action(VkontakteClick);		
		fbButton.clickCallback = new Action(FacebookClick);
		closePanelCallback = new Action(closeCallback);
		levelImage.enabled = false;
	}
	
	private void closeCallback(){
		if (ClientDataVo.userData.currentLevel == ClientDataVo.lastLevel) {
			interstitialPanelUI.Open ();
		} else {
			ClientDataVo.gameCloseCallback.Invoke ();
		}
	}
	
	protected override ChildrenParseResult OnChildParse (Transform child, int index)
	{
		switch (child.name)
		{
			case "TitleLabel" : titleLabel = AddComponent<LabelUI>(child); return ChildrenParseResult.CONTINUE;			
			case "TextLabel" : textLabel = AddComponent<LabelUI>(child); return ChildrenParseResult.CONTINUE;
			case "VkButton" : vkButton = AddComponent<ButtonUI>(child); return ChildrenParseResult.CONTINUE;						
			case "FbButton" : fbButton = AddComponent<ButtonUI>(child); return ChildrenParseResult.CONTINUE;	
			case "StarsPanel" : starsPanel = AddComponent<Transform>(child); return ChildrenParseResult.CONTINUE;
			case "LevelImage" : levelImage = AddComponent<Image>(child); return ChildrenParseResult.CONTINUE;
			default : return base.OnChildParse (child, index);
		}
	}
	
	public override void Localize ()
	{
		base.Localize();	
		titleLabel.labelText = Locale.end_game_alert_label;
		vkButton.label = Locale.end_game_social_btn_label;
		fbButton.label = Locale.end_game_social_btn_label;
		closeButton.label = Locale.settings_continue_btn_label;
	}
	
	protected override void OnOpen()
	{
		base.OnOpen ();
		levelImage.sprite = levelCompleteScreens[ClientDataVo.userData.currentLevel - 1];
		levelImage.enabled = true;
		vkButton.visible = false;
		fbButton.visible = true;
		// The localized text has two placeholders, @1 for the time and @2 for the place. Each is
		// wrapped in size and color tags, which render only because rich text is enabled next.
		textLabel.labelText = Locale.end_game_social_alert_text.Replace("@1", "<size=50><color='green'>" + ClientDataVo.userData.levelTimeString + "</color></size>")
			.Replace("@2", "<size=50><color='green'>" + getUserLevelPlace(LEVELS_AVERAGE_DURATION[ClientDataVo.userData.currentLevel-1], ClientDataVo.userData.levelTime) + "</color></size>");
		textLabel.textComponent.supportRichText = true;
		Image[] starsImages = starsPanel.GetComponentsInChildren<Image>();
		int starsCount = getUserLevelStars(LEVELS_AVERAGE_DURATION[ClientDataVo.userData.currentLevel - 1], ClientDataVo.userData.levelTime);
		for (int i = 0; i < starsImages.Length; i++)
		{
			// Images past the earned count are disabled, so a 3-star result shows the first three
			// child images.
			starsImages[i].enabled = i < starsCount;
		}
		ClientDataVo.userData.saveCompletedLevelStars(starsCount);
	}
	
	private int getUserLevelPlace(float averageLevelTime, float userLevelTime)
	{
		// A ratio of 0.9 or more gives place 1000, and one below 0.15 gives MIN_PLACE. Between
		// them the place grows as MAX_PLACE to the power of the ratio. For example, a ratio of 0.5
		// gives 25 + 44.72 = 69.72, which truncates to 69 and then becomes 70 after the step to a
		// multiple of five.
		var scaleCoefficient = userLevelTime / averageLevelTime;
		if (scaleCoefficient >= 0.9f)
		{
			return 1000;
		}
		else if (scaleCoefficient < 0.9f && scaleCoefficient >= 0.15f)
		{
			float rawPlace = MIN_PLACE + Mathf.Pow(MAX_PLACE, scaleCoefficient);
			int place = (int)rawPlace;
			// the place has to end in five or zero
			place += (5 - place%5);
			return place;
		}
			
		return MIN_PLACE;
	}
	
	private int getUserLevelStars(double averageLevelTime, double userLevelTime)
	{		
		var scaleCoefficient = userLevelTime / averageLevelTime;
		return getUserLevelStars(scaleCoefficient, 5, 0);
	}
	
	private int getUserLevelStars(double userCoefficient, int stars, int coefficientIndex)
	{				
		// Each recursion drops one star and moves to the next threshold. It stops at the first
		// threshold the ratio doesn't exceed, at 1 star, or past the last threshold. For a ratio
		// of 1.2 it fails 0.75 and 1, passes 1.5, and returns 3.
		if (STARS_COEFFICIENTS.Length <= coefficientIndex || stars <= 1 || userCoefficient <= STARS_COEFFICIENTS[coefficientIndex])
		{
			return stars;
		}
		return getUserLevelStars(userCoefficient, --stars, ++coefficientIndex);
	}
	
	private void FacebookClick()
	{
		// The shared text uses the same template without rich-text tags, plus a per-level image
		// name and title.
		var text = Locale.end_game_social_alert_text.Replace("@1", ClientDataVo.userData.levelTimeString).Replace("@2", getUserLevelPlace(LEVELS_AVERAGE_DURATION[ClientDataVo.userData.currentLevel-1], ClientDataVo.userData.levelTime).ToString());
		var siteLink = "https://apps.facebook.com/spotlight_escape/";
		var level = ClientDataVo.userData.currentLevel;
		var img = "http://203.0.113.10:8080/levels-complete-pics/level" + level + ".jpg";
		var fbText = "Level " + level + " completed";
		CommonUI.facebookShare(siteLink, text, img, fbText);
	}
	
	private void VkontakteClick()
	{
		CommonUI.OpenVkUrl();
	}
	
	private void RateGameClick()
	{
		CommonUI.OpenRateUrl();
	}	
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}
}
