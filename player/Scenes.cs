// The two scenes the game loads, built as Unity's editor would have laid them out: each object with
// its scripts, the scripts' fields wired, and buttons wired to the methods they run. Art is blank.
using System;
using UnityEngine;
using DynamicText;

public static class Scenes {
	/// <summary>
	/// Runs from Engine.Load between Hold and Release, so no Awake runs until this whole method
	/// returns, and every field wired below is already set when the scripts wake.
	/// </summary>
	public static void Menu() {
		Camera(new Vector3(0, 0, -10));
		// MenuControl comes first: its Start stores the first run's sound setting before SoundManager reads it.
		MenuControl control = Create("MenuControl").AddComponent<MenuControl>();
		SoundManager sound = Sound();
		GameObject menu = control.Menu = Create("Menu");
		control.BestScore = Label(menu, "BestScore");
		Button(menu, "NewGame", control.CheckNewGame);
		control.btnContinue = Button(menu, "Continue", control.Resume);
		Button(menu, "HighScores", control.ShowHighScore);
		Button(menu, "HowToPlay", control.ShowHowToPlay);
		// The Sound button runs SwitchSound and then PlayBackGroundSound, in the order given.
		// BanSound is a child of that button, so it shows only while the menu is active.
		control.BanSound = Sprite(Button(menu, "Sound", control.SwitchSound, sound.PlayBackGroundSound).gameObject, "BanSound");
		Button(menu, "Quit", control.ShowWarningQuit);

		// Each panel is built inactive, so its children fail activeInHierarchy and stay off the
		// screen and out of reach of press until the panel is activated.
		GameObject newGame = control.NewGameWarning = Create("NewGameWarning", null, false);
		Button(newGame, "Yes", control.StartNewGame);
		Button(newGame, "No", control.ShowMenu);
		GameObject quit = control.QuitWarning = Create("QuitWarning", null, false);
		Button(quit, "Yes", control.AcceptQuit);
		Button(quit, "No", control.CancelQuit);
		GameObject high = control.HighScore = Create("HighScore", null, false);
		control.HC_rank = Label(high, "HC_rank");
		control.HC_Score = Label(high, "HC_Score");
		control.HC_level = Label(high, "HC_level");
		Button(high, "Back", control.ShowMenu);
		GameObject howTo = control.HowToPlay = Create("HowToPlay", null, false);
		Sprite(howTo, "HowToPlayPicture");
		Button(howTo, "Back", control.ShowMenu);
	}

	/// <summary>
	/// Built like Menu, under Hold and Release. The camera's x of 4.5 is the middle of the board
	/// columns 0 to 9 that the console player draws.
	/// </summary>
	public static void Game() {
		GameObject camera = Camera(new Vector3(4.5f, 6, -5)).gameObject;
		Sound();
		Create("OnMouseController").AddComponent<OnMouseController>();
		GameSceneControl control = Create("GameSceneControl").AddComponent<GameSceneControl>();
		Board board = Create("Board").AddComponent<Board>();
		board.gridWidth = board.gridHeight = 10;
		control.MainCamera = camera;
		control.Welcome = Create("Welcome").AddComponent<EffectManager>();

		GameObject play = control.play = Create("play", null, false);
		control.Stage = Label(play, "Stage");
		control.Score = Label(play, "Score");
		control.Target = Label(play, "Target");
		control.Best = Label(play, "Best");
		control.nSkill1 = Label(play, "nSkill1");
		control.nSkill2 = Label(play, "nSkill2");
		control.nSkill3 = Label(play, "nSkill3");
		// Each skill button carries its selection border as a child sprite, built disabled so the
		// screen lists it only once it is enabled.
		control.SelectedBorderSkill1 = Sprite(Button(play, "Skill1", board.SelectSkill1).gameObject, "SelectedBorderSkill1", false);
		control.SelectedBorderSkill2 = Sprite(Button(play, "Skill2", board.SelectSkill2).gameObject, "SelectedBorderSkill2", false);
		control.SelectedBorderSkill3 = Sprite(Button(play, "Skill3", board.SelectSkill3).gameObject, "SelectedBorderSkill3", false);
		Button(play, "Pause", control.ShowPause);
		board.Guide = Label(play, "Guide");
		control.grid = Create("grid", null, false);

		GameObject pause = control.pause = Create("pause", null, false);
		Button(pause, "Resume", control.Resume);
		Button(pause, "Save", control.Save);

		GameObject result = control.result = Create("result", null, false);
		control.Level = Label(result, "Level");
		control.TargetScoreValue = Label(result, "TargetScoreValue");
		control.YourScoreValue = Label(result, "YourScoreValue");
		control.RemainingJewel = Label(result, "RemainingJewel");
		control.RibbonStageCleared = Sprite(result, "RibbonStageCleared").gameObject;
		control.RibbonGameOver = Sprite(result, "RibbonGameOver").gameObject;
		// Both ribbons are built active and this one is then switched off, so the result panel
		// starts with only the stage-cleared ribbon.
		control.RibbonGameOver.SetActive(false);
		control.ButtonNext = Button(result, "ButtonNext", control.Next).gameObject;
		control.ButtonHighScore = Button(result, "ButtonHighScore", control.ShowHighScore).gameObject;
		Button(result, "Menu", control.Menu);
		GameObject reward = control.Reward = Create("Reward", result, false);
		control.RewardSkill1 = Sprite(reward, "RewardSkill1");
		control.RewardSkill2 = Sprite(reward, "RewardSkill2");
		control.RewardSkill3 = Sprite(reward, "RewardSkill3");

		GameObject high = control.HighScore = Create("HighScore", null, false);
		control.HighestScoreValues = Label(high, "HighestScoreValues");
		control.HighestLevel = Label(high, "HighestLevel");
		Button(high, "Menu", control.Menu);

		// One object serves both scripts, so either of them showing it shows the same bonus panel.
		GameObject bonus = control.calculatingBonus = board.CaculatingBonus1 = Create("CalculatingBonus", null, false);
		board.BonusValue = Label(bonus, "BonusValue");
		board.JewelValue = Label(bonus, "JewelValue");

		// Prefab marks the object not live before Release runs, so prefab components never get
		// Awake. Only their clones wake, when Clone releases them.
		ParticleSystem sparkle = Engine.Prefab(Create("Sparkle")).AddComponent<ParticleSystem>();
		GameObject xBonus = Engine.Prefab(Create("xBonus"));
		xBonus.AddComponent<SpriteRenderer>();
		board.gemPrefabs = new GameObject[5];
		// These are Gem1 to Gem5. The console player reads a gem's kind from the first digit of
		// its name, so a clone named Gem3(Clone) shows as 3.
		for (int i = 0; i < 5; i++) board.gemPrefabs[i] = Gem(i + 1, sparkle, xBonus);
		board.ExplosionPrefab1 = Explosion("Explosion1");
		board.ExplosionPrefab2 = Explosion("Explosion2");
		board.FxCool = Praise("Cool");
		board.FxAwesome = Praise("Awesome");
		board.FxExcellent = Praise("Excellent");
		Create("_TextEffect");
		GameObject addScore = Engine.Prefab(Create("AddScore"));
		addScore.AddComponent<DynamicText.DynamicText>();
		addScore.AddComponent<TextScript>();
		// Registered under this key so that Resources.Load("AddScore") returns the prefab.
		Resources.items["AddScore"] = addScore;

		// The floor under row 0, on which the bottom row counts as grounded.
		GameObject floor = Create("Floor");
		// The floor is on the Gems layer like the gems. The 10 by 1 box centred at (4.5, -1) spans
		// x -0.5 to 9.5 and y -1.5 to -0.5, just under row 0.
		floor.layer = LayerMask.NameToLayer("Gems");
		floor.transform.position = new Vector3(4.5f, -1, 0);
		floor.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
	}

	static GameObject Gem(int number, ParticleSystem sparkle, GameObject xBonus) {
		GameObject g = Create("Gem" + number);
		g.tag = "Gem";
		// Tag and layer are set before Prefab, so every clone copies them. The collider is what a
		// click's raycast in Engine.Frame can hit.
		g.layer = LayerMask.NameToLayer("Gems");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider2D>();
		GemScript gem = g.AddComponent<GemScript>();
		// The border is a child made before Prefab, so Prefab takes it out of the scene together
		// with the gem. It starts disabled.
		gem.selectedBorder = Create("selectedBorder", g).AddComponent<SpriteRenderer>();
		gem.selectedBorder.enabled = false;
		// Sparkle and xBonus lie outside the gem's tree, so Clone leaves these references pointing
		// at the shared prefabs rather than copying them.
		gem.SparkleEffect = sparkle;
		gem.xBonus = xBonus;
		return Engine.Prefab(g);
	}

	static GameObject Explosion(string name) {
		GameObject g = Create(name);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Explosion>();
		return Engine.Prefab(g);
	}

	static GameObject Praise(string name) {
		GameObject g = Create(name);
		g.AddComponent<TestTrial>();
		return Engine.Prefab(g);
	}

	static Camera Camera(Vector3 position) {
		GameObject g = Create("MainCamera");
		g.tag = "MainCamera";
		g.transform.position = position;
		Camera camera = g.AddComponent<Camera>();
		camera.orthographicSize = 7;
		return camera;
	}

	/// <summary>
	/// Four AudioSources sit on the object. Reflection then gives every public AudioClip field of
	/// SoundManager a clip named after the field, so a new clip field needs no change here.
	/// </summary>
	static SoundManager Sound() {
		GameObject g = Create("SoundManager");
		SoundManager sound = g.AddComponent<SoundManager>();
		for (int i = 0; i < 4; i++) g.AddComponent<AudioSource>();
		foreach (var field in typeof(SoundManager).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip(field.Name));
		return sound;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects. Parenting it keeps its
	/// world position at the origin.
	/// </summary>
	static GameObject Create(string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static UILabel Label(GameObject parent, string name) { return Create(name, parent).AddComponent<UILabel>(); }

	/// <summary>
	/// With enabled false, a sprite stays out of the screen's sprite list while its object stays
	/// active.
	/// </summary>
	static UISprite Sprite(GameObject parent, string name, bool enabled = true) {
		UISprite sprite = Create(name, parent).AddComponent<UISprite>();
		sprite.enabled = enabled;
		return sprite;
	}

	static UIButton Button(GameObject parent, string name, params Action[] onClick) {
		UIButton button = Create(name, parent).AddComponent<UIButton>();
		button.onClick.AddRange(onClick);
		return button;
	}
}
