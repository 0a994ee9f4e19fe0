using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the console player does, from empty stored settings.</summary>
public abstract class Play {
	protected readonly StringWriter output = new StringWriter();
	protected string screen;

	protected Play() {
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "gems-tests-playerprefs.txt");
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	protected void Begin() { screen = Player.Begin(); }

	protected string Do(params string[] commands) {
		foreach (string command in commands) screen = Player.Do(command);
		return screen;
	}

	protected static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	/// <summary>
	/// Stores a board under the keys Board.SaveGame writes, for Continue to load. Rows come top first;
	/// a digit is a gem, a letter (a for 1 ...) the bonus gem, a dot an empty cell.
	/// </summary>
	protected static void SaveBoard(int stage, int score, params string[] rows) {
		List<Vector3> places = new List<Vector3>();
		List<int> gems = new List<int>();
		for (int r = 0; r < rows.Length; r++)
			for (int x = 0; x < rows[r].Length; x++) {
				char c = rows[r][x];
				if (c == '.') continue;
				if (char.IsLetter(c)) {
					PlayerPrefs.SetInt("BonusGemsIndex", gems.Count);
					PlayerPrefsX.SetBool("isSaveBonus", true);
					c = (char)(c - 'a' + '1');
				}
				places.Add(new Vector3(x, rows.Length - 1 - r, 0));
				gems.Add(c - '0');
			}
		PlayerPrefsX.SetVector3Array("GemsPos", places.ToArray());
		PlayerPrefsX.SetIntArray("GemsIndex", gems.ToArray());
		PlayerPrefs.SetInt("nGemSave", gems.Count);
		PlayerPrefs.SetInt("SavingState", 1);
		PlayerPrefs.SetInt("Player Score", score);
		PlayerPrefs.SetInt("Stage", stage);
		PlayerPrefs.SetInt("ScoreStage" + stage, 400 * stage);
		PlayerPrefs.SetInt("nSkill1", 8);
		PlayerPrefs.SetInt("nSkill2", 3);
		PlayerPrefs.SetInt("nSkill3", 2);
	}

	/// <summary>Saves the board, opens the menu and continues the game until the board is in place.</summary>
	protected void ContinueOn(params string[] rows) {
		SaveBoard(1, 0, rows);
		Begin();
		Do("press Continue", "wait 3.1");
	}

	/// <summary>The gem number at a cell, 0 when the cell is empty.</summary>
	protected static int Gem(int x, int y) {
		foreach (GemScript gem in Board.Instance.GemScripts)
			if (gem.transform.position == new Vector3(x, y, 0)) return gem.name[3] - '0';
		return 0;
	}
}
