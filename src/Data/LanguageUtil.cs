/*
 * Maps codes to Language by position in languageStrings plus one: "ru" gives 2, and an unknown
 * code gives 1, the same as "en".
 */
using System;

public static class LanguageUtil
{
	public static readonly string[] languageStrings = { "en", "ru", "es", "ja", "pl", "fr", "de", "ko", "pt" };

	public static Language LanguageFromString(string code) {
		return (Language)(Math.Max(Array.IndexOf(languageStrings, code), 0) + 1);
	}

	public static string StringFromLanguage(Language language) {
		return languageStrings[(int)language - 1];
	}
}
