// A working replacement for the game's localization script. Its texts are the game's own data,
// src/Resources/Localization.txt: a line of keys, then a line a language (Unity's SystemLanguage names).
using System.IO;
using System.Linq;

public static class LocalizationText {
	static string[][] table = new StreamReader(typeof(LocalizationText).Assembly.GetManifestResourceStream(@"Localization.txt")).ReadToEnd().Trim().Split('\n').Select(l => l.Trim().Split('\t')).ToArray();
	static string[] texts;
	
	public static void SetLanguage(string language) {
		texts = table.First(l => l[0] == language);
	}
	
	public static string GetText(string key) {
		return texts[System.Array.IndexOf(table[0], key)];
	}
}
