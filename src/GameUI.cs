/*
 * Runs the in-game screen. It finds its sub-panels by child name and wires the top menu to the
 * hint panel. On open it loads the current level's sound, view and quest prefabs asynchronously,
 * parents them under itself and shows the HUD. Closing stops any load still running, then destroys
 * the level objects and releases their textures. Completing the level hides the HUD, calls
 * SelectSprite on every registered wall code item and opens the completion panel.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;
using Screen = UnityEngine.Screen;
using Vector3 = UnityEngine.Vector3;
using Time = UnityEngine.Time;

public class GameUI : PanelUI
{	
	InteractiveView interactiveView;
	QuestTaskUI questTaskUI;
	AudioHolder levelSounds;

	ControlsPanelUI controlsUI;
	InventaryPanelUI inventaryUI;
	SettingsPanelUI settingsPanelUI;
	TutorialManager tutorialManager;
	TopMenuUI topMenuUI;
	GameCompletePanelUI gameCompletePanelUI;
	HintUI hintUI;
	ImageUI fadeImage;
	Coroutine loadLevelRoutine;
	
	/// <summary>
	/// Static, so AddWallCodeItem needs no instance; OnInit clears it.
	/// </summary>
	private static List<SafeCodeItem> codeItems = new List<SafeCodeItem>();
	
	protected override void OnInit()
	{
		base.OnInit();
		
		visible = false;

		// Cross-wires the top menu and hint panel through callbacks; both fields are assigned in
		// OnChildParse.
		topMenuUI.settingsClickCallback = OnSettingsClick;
		topMenuUI.hintBtnClickCallback = hintUI.hintBtnCallback;
		hintUI.hintUpdatedCallback = topMenuUI.UpdateHintButtonState;
		hintUI.hintTweenUpdatedCallback = topMenuUI.ResetHintButtonTweening;
		hintUI.hintsCountCallback = topMenuUI.UpdateHintsCount;

		InteractiveView.fadeScreen = fadeImage;
		codeItems.Clear();
		
		ClipUI.AddComponent<ViewLoader>(gameObject);
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		// Each known child name gets its panel component; any other child falls through to the
		// base parser.
		switch(child.name)
		{
			case "GuiControls":
				controlsUI = ClipUI.AddComponent<ControlsPanelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "InventaryPanel":
				inventaryUI = ClipUI.AddComponent<InventaryPanelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "SettingsPanel":
				settingsPanelUI = ClipUI.AddComponent<SettingsPanelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "Tutorial":
				tutorialManager = ClipUI.AddComponent<TutorialManager>(child);
				return ChildrenParseResult.CONTINUE;
			case "FadeScreen":
				fadeImage = ClipUI.AddComponent<ImageUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "Hint":
				hintUI = ClipUI.AddComponent<HintUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "ItemInfoPanel":
				child.GetComponent<InfoPopupUI>().Init();
				return ChildrenParseResult.CONTINUE;
			case "GameCompletePanel":
				gameCompletePanelUI = ClipUI.AddComponent<GameCompletePanelUI>(child);
				return ChildrenParseResult.CONTINUE;
			case "TopMenu":
				topMenuUI = ClipUI.AddComponent<TopMenuUI>(child);
				return ChildrenParseResult.CONTINUE;
		}
		
		return base.OnChildParse(child, index);
	}

	protected override void OnOpen ()
	{
		base.OnOpen();
		
		ClientDataVo.userData.LoadLevelData();
		
		// The loading screen stays up until LevelLoaded hides it at the end of the coroutine.
		LoadingScreenUI.Show();
		settingsPanelUI.Close();
		inventaryUI.CheckUserItems();
		
		// The handle is kept so OnClose can stop a load that has not finished.
		loadLevelRoutine = StartCoroutine(LoadLevel());
	}
	
	//remove game objects and unloading their resources from memory
	private void ClearLevelObjects()
	{
		InteractiveView.activeView = null;

		// remove level sounds
		if(levelSounds != null)
		{
			levelSounds.ClearArray();
			Destroy(levelSounds.gameObject);
		}

		//level view
		if(interactiveView != null)
		{
			TextureCleaner.UnloadAllTextures(interactiveView.gameObject);
			interactiveView.Destroy();
		}
		
		//quest tasks
		if(questTaskUI != null)
		{
			TextureCleaner.UnloadAllTextures(questTaskUI.gameObject);
			questTaskUI.Destroy();
		}

		inventaryUI.RemoveInventaryItems();
		
		// Releases assets no longer referenced once the objects above are destroyed.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Paths come from currentLevel, so level 3 reads Prefabs/Level_3/GameView. The sound prefab is
	/// requested first but instantiated last, and only if found. The view and quest prefabs are
	/// used without a null check. Unused assets are released and the GC run after the view and
	/// again after the rest.
	/// </summary>
	IEnumerator LoadLevel()
	{
		//sound config
		var reqAudio = Resources.LoadAsync<GameObject>("Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/Sounds");
		yield return reqAudio;
		
		var reqView = Resources.LoadAsync<GameObject>("Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/GameView");
		yield return reqView;

		interactiveView = ClipUI.AddComponent<InteractiveView>(Instantiate(reqView.asset as GameObject));
		Resources.UnloadUnusedAssets();
		GC.Collect();

		var reqQuests = Resources.LoadAsync<GameObject>("Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/QuestTasks");
		yield return reqQuests;
		questTaskUI = ClipUI.AddComponent<QuestTaskUI>(Instantiate(reqQuests.asset as GameObject));

		if(reqAudio.asset != null)
			levelSounds = (Instantiate(reqAudio.asset) as GameObject).GetComponent<AudioHolder>();

		Resources.UnloadUnusedAssets();
		GC.Collect();

		LevelLoaded();
	}

	void LevelLoaded()
	{
		MobileHandler.SendStatisticEvent("Level", "Start", "Level_" + ClientDataVo.userData.currentLevel);

		// Each object is moved to first sibling in turn, so the view parented last ends up first.
		// It is followed by the sounds, then the quest tasks, all ahead of the panel's own
		// children in draw order.
		questTaskUI.transform.SetParent(transform, false);
		questTaskUI.transform.SetAsFirstSibling();
		questTaskUI.gameCompleteCallback = OnGameComplete;

		if(levelSounds != null)
		{
			levelSounds.transform.SetParent(transform, false);
			levelSounds.transform.SetAsFirstSibling();

			AudioManager.LoadLevelSounds(levelSounds);
		}

		interactiveView.transform.SetParent(transform, false);
		interactiveView.transform.SetAsFirstSibling();
		
		tutorialManager.GameLoaded();
		interactiveView.ShowCurrentView();
		controlsUI.RefreshButtons();
		
		FixAdvertPosition();

		LoadingScreenUI.Hide();
		inventaryUI.visible = true;
		topMenuUI.visible = true;
		hintUI.LevelLoaded();
		controlsUI.Show();
		
		PlayLevelMusic();
	}

	/// <summary>
	/// The ads width is the view width minus the scaled width, in canvas units, capped at 100. For
	/// example, 1280 − 1100 = 180, divided by a scale of 1.5 gives 120, which is capped to 100.
	/// Until a level is loaded the method returns early.
	/// </summary>
	public void FixAdvertPosition()
	{
		if(interactiveView == null || questTaskUI == null)
			return;

		float adsSpace = Main.viewRect.width - Main.scaledRect.width;
		adsSpace /= Main.canvasScale;
		
		float maxSpaceWidth = 100;
		if(adsSpace > maxSpaceWidth)
			adsSpace = maxSpaceWidth;

		rectTransform.sizeDelta = new Vector2(adsSpace, 0);

		var invSize = inventaryUI.rectSize;
		// The inventory height spans the whole screen in canvas units.
		invSize.y = Screen.height / Main.canvasScale;

		// A positive screen shift offsets both the inventory and the top menu by the shift in
		// canvas units.
		if(Main.screenShiftY > 0)
		{	
			Vector2 anchoredPos = new Vector2(0, Main.screenShiftY / Main.canvasScale);
			inventaryUI.rectTransform.anchoredPosition = anchoredPos;
			topMenuUI.rectTransform.anchoredPosition = anchoredPos;
		}
		
		inventaryUI.rectSize = invSize;
	}

	protected override void OnClose ()
	{
		base.OnClose();
		
		// Stopping the load first keeps it from parenting new objects after ClearLevelObjects has
		// run.
		if(loadLevelRoutine != null)
		{
			StopCoroutine(loadLevelRoutine);
			loadLevelRoutine = null;
		}
		ClearLevelObjects();
	}
	
	protected override void OnObjectDestroy()
	{
		base.OnObjectDestroy();
	}
	
	public void OnGameComplete()
	{
		ClientDataVo.userData.LevelCompleted();

		PhoneTimer.Stop();
		
		inventaryUI.visible = false;
		topMenuUI.visible = false;
		ControlsPanelUI.hidePanel = true;
		for(int i = 0; i < codeItems.Count; ++i)
			codeItems[i].SelectSprite();

		ClientDataVo.exitReason = GameExitReason.LEVEL_COMPLETE;
		gameCompletePanelUI.Open();
	}
	
	public void updateHintsCount()
	{
		// Shows ∞ when the user has the unlimited item, otherwise the currency amount.
		topMenuUI.UpdateHintsCount(ClientDataVo.userData.hasUnlimitedItem ? "∞" : ClientDataVo.userData.gameCurrency.ToString());
	}
	
	protected override void OnUpdate()
	{
		base.OnUpdate();
		
		// Escape opens settings only when no loading screen, hint panel or screen lock is active.
		if(Input.GetKeyDown(KeyCode.Escape) && !LoadingScreenUI.isActive && !hintUI.isHintPanelActive && !Main.lockScreen)
		{
			OnSettingsClick();
		}
	}
	
	private void OnSettingsClick()
	{
		// A settings panel that is already open is left alone.
		if(settingsPanelUI.visible)
			return;
		
		settingsPanelUI.Open();
	}
	
	public static void AddWallCodeItem(SafeCodeItem item)
	{
		codeItems.Add(item);
	}
	
	public static void PlayLevelMusic()
	{
		Main.PlayMainMusic();
	}
	
	#region Static methods Stops level music
	
	public static void StopLevelMusic()
	{
		Main.StopMainMusic();
	}
	#endregion
}
