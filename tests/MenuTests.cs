/*
 * Runs the menu scene through the console player from empty stored settings. It checks the best
 * score shown, the stored sound switch, Continue and New Game against a saved game, the high score
 * table, How To Play and the quit dialog.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void OpeningTheMenuShowsBestScoreAndSoundAndNoContinueWithoutSave() {
		PlayerPrefs.SetInt("Best Score", 1234);
		Begin();
		Assert.True(PlayerPrefsX.GetBool("Sound"));
		Assert.Contains("BestScore: 1234", screen);
		Assert.DoesNotContain("BanSound", screen);
		Assert.Contains("Menu/Continue (disabled)", screen);
		// Opening the menu starts the banner ad, plays the dialog sound and then starts the music,
		// in that order.
		Assert.Contains("[ad] banner started\n[sound] DialogPop\n[music] play ClipBackGround", output.ToString());
		Do("press Continue");
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void NewGameWithoutSaveStartsAtOnceWithTargetsAndSkills() {
		Begin();
		Do("press NewGame");
		Assert.Equal("GameScene", Engine.sceneName);
		// With nothing saved, New Game goes straight to the game scene and stores a target for
		// each sampled stage, from 400 at stage 1 to 152200 at stage 100.
		Assert.Equal(new[] { 400, 900, 1500, 11400, 13000, 152200 }, new[] { 1, 2, 3, 12, 13, 100 }.Select(i => PlayerPrefs.GetInt("ScoreStage" + i)));
		Assert.Equal(new[] { 0, 1, 8, 3, 2 }, new[] { "Player Score", "Stage", "nSkill1", "nSkill2", "nSkill3" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void NewGameOverASaveAsksFirst() {
		SaveBoard(2, 500, "11");
		Begin();
		Assert.Contains("NewGameWarning/Yes", Do("press NewGame"));
		Assert.Contains("Menu/NewGame", Do("press No"));
		Do("press NewGame", "press Yes");
		Assert.Equal("GameScene", Engine.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("Stage"));
	}

	[Fact]
	public void SoundSwitchIsStoredAndMusicAndEffectsFollowIt() {
		Begin();
		Assert.Contains("sprites: BanSound", Do("press Sound"));
		Assert.False(PlayerPrefsX.GetBool("Sound"));
		Assert.EndsWith("[music] stop\n", output.ToString());
		Do("press HowToPlay", "press Back");
		// The output still ends with the stop line, so coming back to the menu leaves the music
		// off.
		Assert.EndsWith("[music] stop\n", output.ToString());
		Assert.DoesNotContain("BanSound", Do("press Sound"));
		Assert.EndsWith("[music] play ClipBackGround\n", output.ToString());
	}

	[Fact]
	public void HighScoresAreSortedHighestFirstWithTheirLevels() {
		// Slots 1 to 3 are stored out of order; the table lists them highest first with each
		// score's level, shows the empty slots as 0 and numbers the ranks up to 10.
		int[] scores = { 100, 300, 200 };
		for (int i = 0; i < 3; i++) {
			PlayerPrefs.SetInt("HighScore" + (i + 1), scores[i]);
			PlayerPrefs.SetInt("HighLevel" + (i + 1), scores[i] / 100);
		}
		Begin();
		Do("press HighScores");
		Assert.StartsWith("300\n\n200\n\n100\n\n0", Text("HC_Score"));
		Assert.StartsWith("3\n\n2\n\n1\n\n0", Text("HC_level"));
		Assert.EndsWith("9\n\n10", Text("HC_rank"));
	}

	[Fact]
	public void HowToPlayGoesBackByButtonOrEscape() {
		Begin();
		Assert.Contains("HowToPlayPicture", Do("press HowToPlay"));
		Assert.Contains("Menu/NewGame", Do("press Back"));
		Do("press HowToPlay");
		Assert.Contains("Menu/NewGame", Do("key Escape"));
	}

	[Fact]
	public void QuitAsksFirst() {
		Begin();
		Assert.Contains("QuitWarning/Yes", Do("key Escape"));
		Assert.Contains("Menu/NewGame", Do("press No"));
		Do("press Quit", "press Yes");
		Assert.True(Engine.quit);
	}
}
