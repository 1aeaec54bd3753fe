using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 3 (jobs A1, A3, A4, A6): the start, the main menu, entering a level and leaving it, through the player's builders.
[Collection("Host")]
public class StartTests : IDisposable
{
	readonly string data = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));

	public void Dispose()
	{
		Directory.Delete(data, true);
	}

	void Start()
	{
		Host.Reset();
		Host.PersistentDataPath = data;
		Directory.CreateDirectory(data);
		Environment.SetEnvironmentVariable("SERVER_URL", GameServer.Start() + "service/");
		Scenes.Register();
		Scenes.LoadMain();
		Host.RunFrames(30);
	}

	static void Tap(string path)
	{
		Host.Tap(Host.Find(path));
		Host.RunFrames(30);
	}

	static bool Shown(string path)
	{
		GameObject go = Host.Find(path);
		return go != null && go.activeInHierarchy;
	}

	static string Label(string path)
	{
		return Host.Find(path).GetComponent<Text>().text;
	}

	[Fact]
	public void A1_MainStartsAndOpensTheMenu()
	{
		Start();
		Assert.False(LoadingScreenUI.isActive);
		Assert.True(Shown("EnterGamePanel/PlayButton"));
		Assert.Equal("START", Label("PlayButton"));
		Assert.Equal("The Awakening", AudioManager.instance.music);
	}

	[Fact]
	public void A3_MenuTogglesLanguageLinksAndQuit()
	{
		Start();
		Tap("EnterGamePanel/MusicToggle");
		Assert.True(AudioManager.instance.musicMute);
		Start();
		Assert.True(AudioManager.instance.musicMute);
		Tap("EnterGamePanel/LanguageStateBtn");
		Assert.Equal("СТАРТ", Label("PlayButton"));
		Tap("RateButton");
		Tap("VkButton");
		Assert.True(ClientDataVo.userData.rateClicked);
		Assert.Equal(2, Host.OpenedUrls.Count);
		Tap("EnterGamePanel/QuitBtn");
		Assert.True(Shown("Alert2Button"));
		Tap("Alert2Button/OkButton");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void A4_OnlyAnOpenLevelIsEntered()
	{
		Start();
		Tap("PlayButton");
		Assert.True(Shown("LevelsPanel"));
		Assert.Equal("Awakening", Label("Level_1"));
		Tap("Level_2");
		Assert.Null(Host.Find("TopMenu"));
		ClientDataVo.userData.LevelCompleted();
		Start();
		Tap("PlayButton");
		Tap("Level_2");
		Assert.Equal(2, ClientDataVo.userData.currentLevel);
		Assert.True(Shown("TopMenu/SettingsButton"));
		Assert.True(Shown("InventaryPanel"));
		Assert.True(Shown("GameView(Clone)/Room"));
	}

	[Fact]
	public void A6_SettingsQuitReturnsToTheMenu()
	{
		Start();
		Tap("PlayButton");
		Tap("Level_1");
		Tap("TopMenu/SettingsButton");
		Assert.True(Shown("SettingsPanel"));
		Tap("SettingsPanel/QuitBtn");
		Assert.True(Shown("Alert2Button"));
		Tap("Alert2Button/OkButton");
		Assert.True(Shown("EnterGamePanel/PlayButton"));
		Assert.Null(Host.Find("TopMenu"));
		Assert.False(Host.QuitRequested);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void QuitWhileTheLoadingScreenShowsDoesNothing()
	{
		Start();
		LoadingScreenUI.Show();
		Tap("EnterGamePanel/QuitBtn");
		Assert.False(Shown("Alert2Button"));
		Assert.False(Host.QuitRequested);
	}
}
