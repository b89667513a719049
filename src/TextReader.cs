using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the game's text tables: comma-separated TextAssets under Resources, one row a string,
/// one column a language.
/// </summary>
public static class TextReader {

	/// <summary>
	/// The given column of every row of the TextAsset at path.
	/// </summary>
	public static string[] LoadCSV(string path, int column){
		TextAsset data = Resources.Load<TextAsset>(path);
		List<string> result = new List<string>();

		foreach(string line in data.text.Split('\n')){
			string row = line.TrimEnd('\r');
			if(row.Length == 0) continue;

			string[] cells = row.Split(',');
			result.Add(cells[column]);
		}
		return result.ToArray();
	}
}
