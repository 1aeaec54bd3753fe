/*
 * Parses the hint text into a dictionary keyed by "kind;key", for example TASK_COMPLETE followed
 * by a QuestStep name. The getters rebuild that key to look hints up.
 */
using System;
using System.Collections.Generic;

// Hint rows "kind;key;hintId;price;videoFile;skip": kind is a HintType name, key a QuestStep or QuestItemType name.
public class LevelDataVo
{
	private Dictionary<string, HintDataVo> hints = new Dictionary<string, HintDataVo>();

	public LevelDataVo(string data) {
		foreach (string line in data.Split('\n')) {
			string[] row = line.Trim().Split(';');
			HintType type;
			// Lines with fewer than six fields or an unknown kind are skipped, but a non-numeric
			// hintId or price throws from int.Parse.
			if (row.Length < 6 || !Enum.TryParse(row[0], out type))
				continue;
			// A later row with the same kind and key replaces the earlier one.
			hints[type + ";" + row[1]] = new HintDataVo(type, row[1], int.Parse(row[2]), int.Parse(row[3]), row[4], row[5] == "1");
		}
	}

	public HintDataVo GetTaskHint(QuestStep step) {
		return GetHint(HintType.TASK_COMPLETE, step.ToString());
	}

	public HintDataVo GetItemHint(HintType type, QuestItemType item) {
		return GetHint(type, item.ToString());
	}

	private HintDataVo GetHint(HintType type, string key) {
		HintDataVo hint;
		// A missing hint gives null.
		hints.TryGetValue(type + ";" + key, out hint);
		return hint;
	}
}
