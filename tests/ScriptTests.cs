/*
 * Adds single scripts to new objects on the menu scene, which the constructor opens, and runs
 * frames by waiting, clicking or pressing keys. It covers TextControl sliding two labels, a skill
 * icon toggling Board's selection and its colour, and Test and ITweenTest moving on Space.
 */
using UnityEngine;
using Xunit;

/// <summary>Scripts that no scene names, each created on the menu scene and run for some frames.</summary>
public class ScriptTests : Play {
	public ScriptTests() { Begin(); }

	static UILabel Label(string name, float x) {
		UILabel label = new GameObject(name).AddComponent<UILabel>();
		label.transform.localPosition = new Vector3(x, 0, 0);
		return label;
	}

	[Fact]
	public void TextControlSlidesItsLabelsInThenOut() {
		TextControl control = new GameObject("TextControl").AddComponent<TextControl>();
		control.Stage = Label("Stage", -300);
		control.Score = Label("Score", 300);
		Do("wait 1");
		// After 1 second both labels are on their way; after 4.5 seconds they have swapped sides,
		// at 300 and -300.
		Assert.InRange(control.Stage.transform.localPosition.x, -299, -1);
		Assert.InRange(control.Score.transform.localPosition.x, 1, 299);
		Do("wait 3.5");
		Assert.Equal(new[] { 300f, -300f }, new[] { control.Stage.transform.localPosition.x, control.Score.transform.localPosition.x });
	}

	[Fact]
	public void SkillIconSelectsItsSkillAndAgainDeselectsIt() {
		// A Board must exist for Board.Instance, which the icon's clicks change.
		new GameObject("Board").AddComponent<Board>();
		GameObject icon = new GameObject("2Skill");
		icon.AddComponent<SpriteRenderer>();
		icon.AddComponent<BoxCollider2D>();
		SkillScript skill = icon.AddComponent<SkillScript>();
		Do("click 0 0");
		Assert.Equal(2, Board.Instance.nSelection);
		Assert.Equal(Color.blue.b, icon.renderer.material.color.b);
		Assert.Equal(Color.blue.r, icon.renderer.material.color.r);
		Do("click 0 0");
		Assert.False(skill.isSelected);
		Assert.Equal(0, Board.Instance.nSelection);
		Assert.Equal(Color.white.r, icon.renderer.material.color.r);
	}

	[Fact]
	public void TestAndITweenTestStartTheirMoves() {
		new GameObject("Test").AddComponent<Test>();
		ITweenTest tweens = new GameObject("ITweenTest").AddComponent<ITweenTest>();
		tweens.LabelMoveTo = Label("LabelMoveTo", 0);
		Do("key Space", "wait 1.1");
		// Both moves end at y -3 within 1.1 seconds.
		Assert.Equal(-3, GameObject.Find("Test").transform.position.y);
		Assert.Contains("Xong cmnr", output.ToString());
		Assert.Equal(-3, tweens.LabelMoveTo.transform.position.y);
	}
}
