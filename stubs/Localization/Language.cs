// Stand-in for the M2H Localization package's Language: the current language and its key/value texts, read from Languages/<CODE>.txt ("key=value" lines) beside the program; a key without text returns itself.
using System;
using System.Collections.Generic;
using System.IO;

public static class Language
{
	static readonly string[] names = { "None", "English", "Arabic" };
	static LanguageCode current = LanguageCode.EN;
	static Dictionary<string, string> texts;

	public static LanguageCode CurrentLanguage() { return current; }

	public static string CodeToName(LanguageCode code) { return names[(int)code]; }

	public static LanguageCode NameToCode(string name)
	{
		int index = Array.IndexOf(names, name);
		return index < 0 ? LanguageCode.N : (LanguageCode)index;
	}

	public static void SwitchLanguage(LanguageCode code)
	{
		current = code;
		texts = null;
	}

	public static string Get(string key)
	{
		if (texts == null) texts = Load(current);
		string text;
		return key != null && texts.TryGetValue(key, out text) ? text : key;
	}

	static Dictionary<string, string> Load(LanguageCode code)
	{
		Dictionary<string, string> table = new Dictionary<string, string>();
		string file = Path.Combine(AppContext.BaseDirectory, "Languages", code + ".txt");
		if (!File.Exists(file)) return table;
		foreach (string line in File.ReadAllLines(file))
		{
			int eq = line.IndexOf('=');
			if (eq > 0) table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
		}
		return table;
	}
}
