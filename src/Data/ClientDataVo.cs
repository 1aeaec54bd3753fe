/*
 * Static game state shared across the app; LoadGameData creates userData and calls its
 * LoadUserData before building gameData, which parses the hint table.
 */
using System;

public static class ClientDataVo
{
	public static UserDataVo userData = null;

	public static GameDataVo gameData = null;

	public static Action gameCloseCallback = null;

	public static Action uiCloseCallback = null;

	public static GameExitReason exitReason = GameExitReason.NONE;

	public static bool isPaused = false;

	public const int lastLevel = 8;

	public static void LoadGameData() {
		userData = new UserDataVo();
		userData.LoadUserData();
		gameData = new GameDataVo();
	}
}
