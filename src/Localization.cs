using System.Collections.Generic;

/// <summary>
/// Texts by key from the tab-separated resource "Localization": a key, then its text.
/// </summary>
public static class Localization {
	public static string getText(string key)
	{
		foreach (List<string> row in new CSVReader ("Localization").data)
			if (row[0] == key)
				return row[1];
		return key;
	}
}
