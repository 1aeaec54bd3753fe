/*
 * Wraps PlayerPrefs by type: writes store a value under a key, and each Read leaves the caller's
 * variable untouched when the key is absent, so the variable's initial value acts as the default.
 * Booleans are kept as ints 1 or 0, and int lists as comma-joined text, so [3,5] is stored as
 * "3,5".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PrefsData
{
	public static void Write(string value, string key) {
		PlayerPrefs.SetString(key, value);
	}

	public static void Write(int value, string key) {
		PlayerPrefs.SetInt(key, value);
	}

	public static void Write(float value, string key) {
		PlayerPrefs.SetFloat(key, value);
	}

	public static void Write(bool value, string key) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void Write(List<int> value, string key) {
		PlayerPrefs.SetString(key, string.Join(",", value));
	}

	public static void ReadString(ref string value, string key) {
		if (PlayerPrefs.HasKey(key))
			value = PlayerPrefs.GetString(key);
	}

	public static void ReadInt(ref int value, string key) {
		if (PlayerPrefs.HasKey(key))
			value = PlayerPrefs.GetInt(key);
	}

	public static void ReadFloat(ref float value, string key) {
		if (PlayerPrefs.HasKey(key))
			value = PlayerPrefs.GetFloat(key);
	}

	public static void ReadBool(ref bool value, string key) {
		if (PlayerPrefs.HasKey(key))
			value = PlayerPrefs.GetInt(key) != 0;
	}

	public static void ReadList(ref List<int> value, string key) {
		if (!PlayerPrefs.HasKey(key))
			return;
		// A present key always replaces the list, so an empty stored string gives an empty list; a
		// non-numeric entry throws from int.Parse.
		value = new List<int>();
		foreach (string item in PlayerPrefs.GetString(key).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			value.Add(int.Parse(item));
	}

	public static void Save() {
		PlayerPrefs.Save();
	}
}
