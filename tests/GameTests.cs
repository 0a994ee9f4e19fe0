/*
 * Plays whole games through the console player from empty stored settings. Each test gets a board
 * by New Game or by storing one with SaveBoard and pressing Continue, then sends presses, clicks,
 * keys and waits. It checks the screen, the labels, the gem at each cell, the stored settings and
 * the sound, music and ad lines in the captured output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play {
	[Fact]
	public void StageIntroThenHud() {
		Begin();
		Do("press NewGame", "wait 2.9");
		Assert.Contains("Welcome: Stage 1 | Target Score: 400", screen);
		Assert.DoesNotContain("\nScore:", screen);
		Do("wait 0.2");
		Assert.Contains("Stage: Stage 1\nScore: 0\nTarget: 400\nBest: 0\nnSkill1: x 8\nnSkill2: x 3\nnSkill3: x 2", screen);
	}

	[Fact]
	public void NewBoardFallsIntoPlaceAndIsSaved() {
		Begin();
		Do("press NewGame", "wait 6");
		var places = Board.Instance.GemScripts.Select(g => g.transform.position).ToList();
		Assert.Equal(100, places.Distinct().Count());
		Assert.All(places, p => Assert.True(p.x % 1 == 0 && p.y % 1 == 0 && p.x >= 0 && p.x <= 9 && p.y >= 0 && p.y <= 9));
		Assert.DoesNotContain(Board.Instance.GemScripts, g => g.isBonus);
		Assert.Equal(1, PlayerPrefs.GetInt("SavingState"));
		Assert.Equal(100, PlayerPrefsX.GetIntArray("GemsIndex").Length);
		Assert.Contains("[sound] SettleDown", output.ToString());
	}

	[Fact]
	public void ContinueAfterAClearedStageOpensTheNextWithABonusGemEveryThirdStage() {
		// SavingState 2 with no stored gems makes Continue deal a fresh board for the stored
		// stage; stage 3 gets one bonus gem.
		PlayerPrefs.SetInt("SavingState", 2);
		PlayerPrefs.SetInt("Stage", 3);
		Begin();
		Do("press Continue", "wait 6");
		Assert.Contains("Stage: Stage 3", screen);
		Assert.Equal(100, Board.Instance.GemScripts.Count);
		Assert.Single(Board.Instance.GemScripts, g => g.isBonus);
	}

	[Fact]
	public void ContinueReloadsTheSavedBoardWithItsBonusGemAndScore() {
		// Rows go top first, so "22" fills y 1 and "3b" puts a 3 at (0,0) and the bonus gem, a 2,
		// at (1,0); each screen row starts with its y and the bonus gem bears a +.
		SaveBoard(1, 250, "22", "3b");
		Begin();
		Assert.Contains("Menu/Continue,", screen);
		Do("press Continue", "wait 3.1");
		Assert.Contains("Score: 250", screen);
		Assert.Contains(" 1  2  2  . ", screen);
		Assert.Contains(" 0  3  2+ . ", screen);
		Assert.Equal(new[] { 2, 2, 3, 2 }, new[] { Gem(0, 1), Gem(1, 1), Gem(0, 0), Gem(1, 0) });
	}

	[Fact]
	public void ClickedGroupIsShownThenPoppedAndTheGemsAboveFall() {
		// The cells are: y 2 holds a 2 at x 0, y 1 holds 1 3 5, and y 0 holds 1 1 5. Clicking 0 0
		// picks the three 1s at (0,0), (1,0) and (0,1), worth 2 x 3 x 3 = 18.
		ContinueOn("2..", "135", "115");
		Do("click 1 1");
		Assert.Equal("", Text("Guide"));
		Do("click 0 0");
		Assert.Equal("3 Candy + 18", Text("Guide"));
		Assert.Equal(3, Board.Instance.nCountSelected());
		Assert.Contains("effects: AddScore(Clone) +2", Do("click 0 0"));
		Do("wait 1");
		Assert.Equal("18", Text("Score"));
		// Column 0 drops its 2 and column 1 drops its 3 to y 0, while column 2 is untouched; 7 - 3
		// = 4 gems stay stored.
		Assert.Equal(new[] { 2, 3, 5 }, new[] { Gem(0, 0), Gem(1, 0), Gem(2, 0) });
		Assert.Equal(4, PlayerPrefsX.GetIntArray("GemsIndex").Length);
		Assert.Contains("[sound] ClipSelectGemEffect", output.ToString());
		Assert.Contains("[sound] ClipDestroyGemsEffect", output.ToString());
	}

	[Fact]
	public void GroupScoresTwiceItsSquareAndThreeTimesWithTheBonusGem() {
		// The two 3s score 2 x 2 x 2 = 8, and the three 1s with the bonus gem score 18 x 1.5 = 27,
		// for 35 in all.
		ContinueOn("33.", "11a");
		Do("click 0 1", "click 0 1", "wait 1");
		Assert.Equal("8", Text("Score"));
		Do("click 0 0");
		Assert.Equal("3 Candy +18 x1.5", Text("Guide"));
		Do("click 0 0", "wait 1");
		Assert.Equal("35", Text("Score"));
	}

	[Fact]
	public void SkillOneBlowsUpOneGem() {
		ContinueOn("12", "32");
		Assert.Contains("sprites: SelectedBorderSkill1", Do("press Skill1"));
		Do("click 0 0");
		// With Skill1 a click picks only the gem clicked; the 1 above it then falls into its
		// place.
		Assert.Equal(1, Board.Instance.nCountSelected());
		Assert.Contains("Explosion1(Clone)", Do("click 0 0"));
		GameObject blast = GameObject.Find("Explosion1(Clone)");
		Do("wait 1");
		Assert.True(blast == null);
		Assert.Equal(new[] { 0.75f, 0.75f }, new[] { blast.renderer.material.mainTextureOffset.x, blast.renderer.material.mainTextureOffset.y });
		Assert.Equal(new[] { 1, 2, 2 }, new[] { Gem(0, 0), Gem(1, 1), Gem(1, 0) });
		Assert.Equal("x 7", Text("nSkill1"));
		Assert.Equal(0, Board.Instance.nSelection);
		Assert.DoesNotContain("SelectedBorderSkill1", screen);
		Assert.Contains("[sound] Skill2_BombEffect", output.ToString());
	}

	[Fact]
	public void SkillWithoutChargesCannotBePickedAndASecondPressCancels() {
		ContinueOn("12", "32");
		PlayerPrefs.SetInt("nSkill2", 0);
		Do("press Skill2");
		Assert.Equal(0, Board.Instance.nSelection);
		Do("press Skill1");
		Assert.Equal(1, Board.Instance.nSelection);
		Assert.DoesNotContain("SelectedBorderSkill1", Do("press Skill1"));
		Assert.Equal(0, Board.Instance.nSelection);
	}

	[Fact]
	public void SkillTwoClearsAColumnAndTheColumnsCloseUp() {
		ContinueOn("12", "32");
		// Skill2 picks all of column 0, two gems worth 2 x 2 x 2 = 8; once that column is cleared,
		// column 1 shifts left to x 0.
		Do("press Skill2", "click 0 0");
		Assert.Equal(2, Board.Instance.nCountSelected());
		Assert.Contains("Explosion2(Clone)", Do("click 0 0"));
		Do("wait 1");
		Assert.Equal(new[] { 2, 2 }, new[] { Gem(0, 1), Gem(0, 0) });
		Assert.Equal("x 2", Text("nSkill2"));
		Assert.Equal("8", Text("Score"));
		Assert.Contains("[sound] Skill1_LightningEffect", output.ToString());
	}

	[Fact]
	public void SkillThreeSwapsTwoGems() {
		ContinueOn("12", "32");
		Do("press Skill3", "click 0 0", "click 1 1", "click 0 0");
		Assert.Equal(new[] { 2, 3 }, new[] { Gem(0, 0), Gem(1, 1) });
		Assert.Equal("x 1", Text("nSkill3"));
		Assert.Equal(0, Board.Instance.nSelection);
	}

	[Fact]
	public void PauseHidesTheBoardAndStopsPlayUntilResumedOrSaved() {
		ContinueOn("111111", "232323");
		Do("key Escape");
		Assert.True(GameSceneControl.Instance.isPause);
		Assert.DoesNotContain("board:", screen);
		Assert.StartsWith("that point is off the screen", Do("click 0 0"));
		Assert.Contains("board:", Do("press Resume"));
		Assert.False(GameSceneControl.Instance.isPause);
		// Saved while the S save still waits on the popping top row: the count and score go with the gems stored.
		Do("key S", "click 0 1", "click 0 1", "wait 0.6", "press Pause", "press Save");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("SavingState"));
		// If the save catches the board after the six 1s pop, left is 6 and the score is 2 x 6 x 6
		// = 72; if it comes before, they are 12 and 0.
		int left = PlayerPrefsX.GetIntArray("GemsIndex").Length;
		Assert.Equal(left, PlayerPrefs.GetInt("nGemSave"));
		Assert.Equal(2 * (12 - left) * (12 - left), PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void NoGemLeftPaysTheFullBonusWhichCountsTowardTheTarget() {
		// Popping the two gems scores 8, so the empty-board bonus is 1000; the total of 1008 beats
		// the stage 1 target of 400 stored by SaveBoard.
		ContinueOn("11");
		Do("click 0 0", "click 0 0", "wait 12");
		Assert.Contains("YourScoreValue: 1008\nRemainingJewel: 0", screen);
		Assert.Contains("sprites: RibbonStageCleared, RewardSkill1", screen);
		Assert.Equal(new[] { 2, 1008, 1008, 1, 9 }, new[] { "Stage", "Best Score", "HighScore10", "HighLevel10", "nSkill1" }.Select(PlayerPrefs.GetInt));
		Assert.Contains("[sound] Tick", output.ToString());
		Assert.Contains("[sound] SuccessAlert", output.ToString());
		Do("press ButtonNext");
		Assert.Contains("[ad] interstitial shown", output.ToString());
		Assert.Contains("Welcome: Stage 2 |", Do("wait 3.1"));
		Assert.Contains("Score: 1008", screen);
	}

	[Fact]
	public void GemsLeftCutTheBonus() {
		// Two unlike gems leave no move; with a score of 0, the bonus alone is 760, against 1000
		// for an empty board.
		ContinueOn("12");
		Do("wait 12");
		Assert.Contains("YourScoreValue: 760\nRemainingJewel: 2", screen);
	}

	[Fact]
	public void NineGemsLeftGiveNoBonusAndTheGameIsOverWithItsHighScore() {
		PlayerPrefs.SetInt("HighScore1", 50);
		// The rows form a checkerboard of 1s and 2s with no like neighbours, so all 9 gems stay
		// and 70 stays under the target of 400.
		SaveBoard(1, 70, "2121.", "12121");
		Begin();
		Do("press Continue", "wait 12");
		Assert.Contains("YourScoreValue: 70\nRemainingJewel: 9", screen);
		Assert.Contains("sprites: RibbonGameOver", screen);
		Assert.DoesNotContain("ButtonNext", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("SavingState"));
		Assert.Contains("[sound] LevelFailed", output.ToString());
		Do("press ButtonHighScore");
		Assert.StartsWith("70\n\n50\n\n0", Text("HighestScoreValues"));
		Assert.StartsWith("1\n\n0", Text("HighestLevel"));
		Do("press Menu");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Contains("BestScore: 70", screen);
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(4, 1)]
	[InlineData(10, 2)]
	[InlineData(16, 3)]
	public void RewardSkillDependsOnTheStage(int stage, int skill) {
		// SavingState 2 overrides the 1 that SaveBoard wrote, and key A grants the stage's reward.
		// For example, stage 10 gives 8, 4, 2, while stage 2 gives nothing and hides Reward.
		SaveBoard(stage, 0, "11");
		PlayerPrefs.SetInt("SavingState", 2);
		Begin();
		Do("press Continue", "key A");
		int[] expected = { 8, 3, 2 };
		if (skill > 0) expected[skill - 1]++;
		Assert.Equal(expected, new[] { "nSkill1", "nSkill2", "nSkill3" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(skill > 0, GameSceneControl.Instance.Reward.activeSelf);
	}

	[Fact]
	public void DeveloperKeysSaveMarkABonusGemAndGrantTheReward() {
		ContinueOn("13", "11");
		// Key D marks the 1 at (0,1) as the bonus gem, which shows with a +.
		Assert.Contains(" 1  1+ 3 ", Do("key D"));
		Do("key S", "wait 0.6");
		Assert.True(PlayerPrefsX.GetBool("isSaveBonus"));
		output.GetStringBuilder().Clear();
		Do("key A");
		Assert.Equal(9, PlayerPrefs.GetInt("nSkill1"));
		Assert.Contains("[music] play ClipBackGround", output.ToString());
	}

	[Fact]
	public void EffectsPlayAndRemoveThemselves() {
		// Ten 1s pop as one group, raising the AddScore text and then the Cool effect, which
		// grows, rises to y 120 and removes itself.
		ContinueOn("11111", "11111");
		Do("click 0 0", "click 0 0", "wait 0.05");
		GameObject text = GameObject.Find("AddScore(Clone)");
		Do("wait 1.2");
		Assert.True(text == null);
		GameObject cool = GameObject.Find("Cool(Clone)");
		Do("wait 0.2");
		Assert.Contains("[sound] Clapping\n[sound] Cheering", output.ToString());
		Assert.True(cool.transform.localScale.x > 1);
		Do("wait 2");
		Assert.Equal(120, cool.transform.localPosition.y);
		Assert.True(cool == null);
	}
}
