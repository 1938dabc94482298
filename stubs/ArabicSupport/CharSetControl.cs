// Stand-in for the Arabic text fixer CharSetControl: shaping is a renderer's matter, so the text is returned as given.
public class CharSetControl
{
	public class csRes
	{
		public int[] charPlaces = new int[0];
		public string convStr = string.Empty;
	}

	public static void fixArabicSymbols(string text, ref csRes res) { fixArabicSymbols(text, ref res, false); }

	public static void fixArabicSymbols(string text, ref csRes res, bool forEditing)
	{
		if (res == null) res = new csRes();
		res.convStr = text ?? string.Empty;
		// Unchanged text: each caret position maps to itself.
		res.charPlaces = new int[res.convStr.Length + 1];
		for (int i = 0; i < res.charPlaces.Length; i++) res.charPlaces[i] = i;
	}
}
