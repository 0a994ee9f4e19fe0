// The console player: does Unity's part for the game. It builds the scene the game loads, runs its
// frames, takes one command a line from standard input and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using DynamicText;

public static class Player {
	const string Help = "commands: press NAME | click X Y | key NAME | wait SECONDS | show\n";

	public static void Main() {
		Console.Write(Begin());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Do(line));
	}

	/// <summary>Opens the menu, as the game starts, and runs its first frame.</summary>
	public static string Begin() {
		Application.platform = RuntimePlatform.Android;
		Engine.quit = false;
		Engine.scenes["Menu"] = Scenes.Menu;
		Engine.scenes["GameScene"] = Scenes.Game;
		Engine.Load("Menu");
		Engine.Frame();
		return Help + Screen();
	}

	/// <summary>Runs one command and returns the screen after it.</summary>
	public static string Do(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length < (word.Length > 0 && word[0] == "click" ? 3 : 2) && line.Trim() != "show") return Help;
		string note = "";
		switch (word[0]) {
			case "press":
				UIButton button = Engine.objects.Where(g => g.name == word[1] && g.activeInHierarchy).Select(g => g.GetComponent<UIButton>()).FirstOrDefault(b => b != null);
				if (button == null) note = "no button " + word[1] + " on the screen\n";
				else button.gameObject.SendMessage("OnClick");
				Engine.Frame();
				break;
			case "click":
				Camera camera = Camera.main;
				Vector3 point = camera == null ? new Vector3(-1, -1) : camera.WorldToScreenPoint(new Vector3(Number(word[1]), Number(word[2])));
				if (point.x >= 0 && point.y >= 0 && point.x < camera.pixelWidth && point.y < camera.pixelHeight) {
					Input.mousePosition = point;
					Input.click = true;
				} else note = "that point is off the screen\n";
				Engine.Frame();
				break;
			case "key":
				KeyCode key;
				if (Enum.TryParse(word[1], true, out key)) Input.keys.Add(key);
				else note = "no key " + word[1] + "\n";
				Engine.Frame();
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(word[1]) / Engine.step); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "show":
				break;
			default:
				return Help;
		}
		// A scene loaded at the end of the last frame is shown once its scripts have started, as Unity draws it.
		if (Engine.loadedAt == Engine.frame && !Engine.quit) Engine.Frame();
		return note + (Engine.quit ? "" : Screen());
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>What the screen shows: labels, sprites, buttons, the welcome text, the board and effects.</summary>
	public static string Screen() {
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "== {0}  t={1:0.00}\n", Engine.sceneName, Time.time);
		List<string> sprites = new List<string>(), buttons = new List<string>(), effects = new List<string>();
		foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy)) {
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			UIButton button = g.GetComponent<UIButton>();
			EffectManager welcome = g.GetComponent<EffectManager>();
			DynamicText.DynamicText text = g.GetComponent<DynamicText.DynamicText>();
			if (label != null) s.Append(g.name + ": " + OneLine(label.text) + "\n");
			if (welcome != null) s.Append(g.name + ": " + OneLine(welcome.Text) + "\n");
			if (sprite != null && sprite.enabled) sprites.Add(g.name);
			if (button != null) buttons.Add(button.transform.parent.name + "/" + g.name + (button.enabled ? "" : " (disabled)"));
			if (g.name.EndsWith("(Clone)") && g.GetComponent<GemScript>() == null && g.transform.parent?.GetComponent<GemScript>() == null)
				effects.Add(g.name + (text != null ? " " + text.text : ""));
		}
		if (sprites.Count > 0) s.Append("sprites: " + string.Join(", ", sprites) + "\n");
		if (buttons.Count > 0) s.Append("buttons: " + string.Join(", ", buttons) + "\n");
		s.Append(Board());
		if (effects.Count > 0) s.Append("effects: " + string.Join(", ", effects) + "\n");
		return s.ToString();
	}

	static string OneLine(string text) { return string.Join(" | ", text.Split('\n').Select(l => l.Trim()).Where(l => l != "")); }

	/// <summary>The 10 x 10 board as the camera shows it: a gem is its prefab's digit, * marks a selected gem, + the bonus gem.</summary>
	static string Board() {
		Camera camera = Camera.main;
		if (global::Board.Instance == null || camera == null || global::Board.Instance.GemScripts.Count == 0) return "";
		foreach (Vector3 corner in new[] { new Vector3(0, 0), new Vector3(9, 9) }) {
			Vector3 p = camera.WorldToScreenPoint(corner);
			if (p.x < 0 || p.y < 0 || p.x >= camera.pixelWidth || p.y >= camera.pixelHeight) return "";
		}
		string[,] cells = new string[10, 10];
		foreach (GemScript gem in global::Board.Instance.GemScripts) {
			if (gem == null) continue;
			int x = (int)Math.Round(gem.transform.position.x), y = (int)Math.Round(gem.transform.position.y);
			if (x >= 0 && x < 10 && y >= 0 && y < 10)
				cells[x, y] = (gem.isSelected ? "*" : " ") + gem.name.First(char.IsDigit) + (gem.isBonus ? "+" : " ");
		}
		StringBuilder s = new StringBuilder("board:\n   ");
		for (int x = 0; x < 10; x++) s.Append(" " + x + " ");
		for (int y = 9; y >= 0; y--) {
			s.Append("\n" + y.ToString().PadLeft(2) + " ");
			for (int x = 0; x < 10; x++) s.Append(cells[x, y] ?? " . ");
		}
		return s.Append("\n").ToString();
	}
}
