/*
 * Drives the level select screen: how open, locked and gold levels are drawn, what clicking a
 * locked or a gold level does, that Escape goes back to Start, and where the level bar starts.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : Game
{
	[Fact]
	public void Levels_show_open_locked_and_gold_and_a_locked_one_says_so()
	{
		Go("startButton", "Level");
		Assert.Equal("Level1", GameManger.curLevelDate.levelKey);
		string show = Show();
		Assert.Contains("label levelNumberLabel: [ffffff]Level [ffd801]1", show);
		Assert.Contains("sprite levelBackground: DefulLevelLockIcon", show);
		Assert.Contains("label levelNumberLabel: [ff8605]x10", show);
		Click("LevelUI", 1);
		Frames(1);
		Assert.Contains("tip: [ffffff]Level[ffd801]2: Locked", Show());
		Assert.Equal("Level", Player.scene);
		Player.KeyDown(KeyCode.Escape);
		Frames(100);
		Assert.Equal("Start", Player.scene);
	}

	[Fact]
	public void Gold_level_takes_its_cost_or_says_gold_is_lacking()
	{
		Go("startButton", "Level");
		Click("LevelUI", 2);
		Frames(40);
		// Gold starts at 10 and this level leaves 0. The scene stays on Level at 40 frames and
		// only reaches Game after 100 more.
		Assert.Equal(0, PlayerDate.playerGold);
		Assert.Equal("Level", Player.scene);
		Frames(100);
		Assert.Equal("Game", Player.scene);
		Assert.Equal(2, GameManger.curLevelNumber);
		Click("backButton");
		Frames(1);
		Go("backButton", "Level", 1);
		Click("LevelUI", 2);
		// With no gold left, the same click keeps the Level scene and shows the gold tip.
		Frames(100);
		Assert.Equal("Level", Player.scene);
		Assert.Contains("tip: Not enough gold", Show());
	}

	[Fact]
	public void Bar_starts_at_the_furthest_open_level()
	{
		PlayerPrefs.SetInt(SaveList.levelPass + "Level6", 1);
		Go("startButton", "Level");
		Frames(1);
		// With Level6 passed, the expected bar value is (5 - 3) / 7 = 0.2857, printed as 0.29.
		Assert.Contains("slider levelBar: " + ((5 - 3) / 7f).ToString("0.00"), Show());
	}
}
