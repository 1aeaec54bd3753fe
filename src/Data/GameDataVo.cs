/*
 * Loads the hints text asset once at construction and parses it into the level data; a missing
 * asset yields an empty hint table.
 */
using UnityEngine;

public class GameDataVo
{
	private LevelDataVo _levelData;

	public GameDataVo() {
		TextAsset hints = Resources.Load<TextAsset>("hints");
		_levelData = new LevelDataVo(hints != null ? hints.text : string.Empty);
	}

	public LevelDataVo levelData {
		get {
			return _levelData;
		}
	}
}
