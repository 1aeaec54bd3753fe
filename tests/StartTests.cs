/*
 * Each test drives the game through Play: it starts it, taps UI elements by path, then checks what
 * is shown, labels, audio state and the Host's flags. The tests read shared static state
 * (AudioManager.instance, ClientDataVo.userData, Host), and the "Host" collection keeps xUnit from
 * running them in parallel.
 */
using StandIn;
using Xunit;

// The start, the main menu, entering a level and leaving it, through the player's builders.
[Collection("Host")]
public class StartTests
{
	[Fact]
	public void MainStartsAndOpensTheMenu()
	{
		Play.Start();
		Assert.False(LoadingScreenUI.isActive);
		Assert.True(Play.Shown("EnterGamePanel/PlayButton"));
		Assert.Equal("START", Play.Label("PlayButton"));
		Assert.Equal("The Awakening", AudioManager.instance.music);
	}

	[Fact]
	public void MenuTogglesMusicAndQuitsNotWhileLoading()
	{
		Play.Start();
		Play.Tap("EnterGamePanel/MusicToggle");
		// The mute set by the tap must survive this second start.
		Play.Start(false);
		Assert.True(AudioManager.instance.musicMute);
		LoadingScreenUI.Show();
		// While the loading screen is up, this tap opens no alert.
		Play.Tap("EnterGamePanel/QuitBtn");
		Assert.False(Play.Shown("Alert2Button"));
		LoadingScreenUI.Hide();
		Play.Tap("EnterGamePanel/QuitBtn");
		Assert.True(Play.Shown("Alert2Button"));
		Play.Tap("Alert2Button/OkButton");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void OnlyAnOpenLevelIsEntered()
	{
		Play.Start();
		Play.Tap("PlayButton");
		Assert.True(Play.Shown("LevelsPanel"));
		Assert.Equal("Awakening", Play.Label("Level_1"));
		Play.Tap("Level_2");
		// Level 2 is still closed, so the tap enters nothing and no top menu exists.
		Assert.Null(Host.Find("TopMenu"));
		// After one completed level, the same tap enters level 2.
		ClientDataVo.userData.LevelCompleted();
		Play.Start(false);
		Play.Tap("PlayButton");
		Play.Tap("Level_2");
		Assert.Equal(2, ClientDataVo.userData.currentLevel);
		Assert.True(Play.Shown("TopMenu/SettingsButton"));
		Assert.True(Play.Shown("InventaryPanel"));
		Assert.True(Play.Shown("GameView(Clone)/Room"));
	}

	[Fact]
	public void SettingsQuitReturnsToTheMenu()
	{
		Play.Start();
		Play.Tap("PlayButton");
		Play.Tap("Level_1");
		Play.Tap("TopMenu/SettingsButton");
		Assert.True(Play.Shown("SettingsPanel"));
		Play.Tap("SettingsPanel/QuitBtn");
		Assert.True(Play.Shown("Alert2Button"));
		Play.Tap("Alert2Button/OkButton");
		Assert.True(Play.Shown("EnterGamePanel/PlayButton"));
		Assert.Null(Host.Find("TopMenu"));
		// Quitting from settings returns to the menu without asking the host to quit.
		Assert.False(Host.QuitRequested);
		Assert.Empty(Host.Errors);
	}
}
