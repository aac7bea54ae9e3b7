/*
 * Plays the first level through the shared base class. A red shot at the centre pops a group and
 * drops what hangs from it. The switch, flame and rise buttons swap items or refuse when empty.
 * Shots bounce off walls and settle in the free slot above a side bubble. The grid stops at the
 * end line, so a miss ends the game. A flame routes around a blocking bubble. A crown or the pause
 * panel leads to pass, restart, next level or unlimited mode, with best scores saved.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void Three_of_a_colour_pop_with_scores_and_what_hangs_from_them_falls()
	{
		Play(0);
		Assert.Contains("label gameLevel: 1", Show());
		Assert.Contains("label playerFlameNumberLabel: x5", Show());
		// (8, 6) exists before the shot, so finding it null afterwards shows it fell rather than
		// never being there.
		Assert.NotNull(At(8, 6));
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		// The HUD popup shows 100 while the total becomes 400, so the two are checked separately.
		Assert.Contains("hud: 100", Show());
		Assert.Null(At(7, 4));
		Assert.Null(At(7, 5));
		Assert.Null(At(8, 6));
		Assert.Equal(400, GameManger.gameScore);
	}
}

public class GridTests : Game
{
	[Fact]
	public void Switch_swaps_the_items_and_flame_needs_flames_left()
	{
		Play(0);
		// Both items are captured before the click, and Assert.Same compares references, so the
		// swap must move the same objects rather than copies.
		ItemDate cur = BubbleFire.curItemDate, next = BubbleFire.nextItemDate;
		Click("switchingBubbleButton");
		Assert.Same(next, BubbleFire.curItemDate);
		Assert.Same(cur, BubbleFire.nextItemDate);
		// With flames at 0, the flame button must show a tip and leave isFireProps false.
		PlayerDate.playerFlameNumber = 0;
		Click("flameButton");
		Frames(1);
		Assert.Contains("tip: Not enough props", Show());
		Assert.False(BubbleFire.isFireProps);
	}

	[Fact]
	public void Shot_at_a_wall_bounces_off_it()
	{
		Play(0);
		FireAt(new Vector3(-0.5f, -0.7f, 0));
		Item shot = null;
		foreach (GameObject go in Player.Objects)
			if (go.GetComponent<Item>() != null && go.GetComponent<Item>().isInitiative) shot = go.GetComponent<Item>();
		// shot is the item with isInitiative set, found by scanning every scene object. The
		// leftward aim gives a negative x, and a positive x after 20 frames shows it came back off
		// the left wall.
		Assert.True(shot.moveDirection.x < 0);
		Frames(20);
		Assert.True(shot.moveDirection.x > 0);

		// A shot from above at a bubble by a side wall takes the free slot above it.
		Vector3 left = Place(8, 0, Bubble(BubbleColor.red)).myPos, right = Place(7, 9, Bubble(BubbleColor.red)).myPos;
		// left + (-20, 50) approaches (8, 0) from above and to the left, and the expected slot (7,
		// 0) is the row above in the same column. On the right side, (7, 9) gives (6, 9) in the
		// same way.
		Assert.True(GameManger.GetAddToListPos(left + new Vector3(-20, 50, 0), left, new ItemListPosition(8, 0)).Same(new ItemListPosition(7, 0)));
		Assert.True(GameManger.GetAddToListPos(right + new Vector3(20, 50, 0), right, new ItemListPosition(7, 9)).Same(new ItemListPosition(6, 9)));
	}

	[Fact]
	public void Grid_stops_at_the_end_line_and_a_missed_shot_ends_the_game()
	{
		Play(0);
		// At speed 300 the grid reaches the end line within 120 frames, and its y read 10 frames
		// later must be unchanged.
		BubbleMove.inter.moveSpeed = 300;
		Frames(120);
		Assert.True(BubbleMove.overspill);
		float y = ItemRoot.inter.transform.localPosition.y;
		Frames(10);
		Assert.Equal(y, ItemRoot.inter.transform.localPosition.y);
		BubbleFire.curItemDate = Bubble(BubbleColor.orange);
		// With the grid at the end line, an orange shot that pops nothing sets gameOver within 30
		// frames. The Game Over title appears after a further 160.
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(30);
		Assert.True(GameManger.gameOver);
		Frames(160);
		Assert.Contains("label uiTittp: Game Over", Show());
	}

	[Fact]
	public void Rise_lifts_the_grid_and_takes_one_rise_until_none_are_left()
	{
		Play(0);
		float y = ItemRoot.inter.transform.localPosition.y;
		Click("riseButton");
		Frames(60);
		// The grid must rise at least the full rise distance minus 20 within 60 frames, and rises
		// go from 5 to 4.
		Assert.True(ItemRoot.inter.transform.localPosition.y > y + GameSetting.risePropsDis - 20);
		Assert.Equal(4, PlayerDate.playerRiseNumber);
		PlayerDate.playerRiseNumber = 0;
		Click("riseButton");
		Frames(1);
		Assert.Contains("tip: Not enough props", Show());
	}
}

public class FlameTests : Game
{
	[Fact]
	public void Flame_goes_around_a_blocking_bubble_to_its_goal_and_blasts_there()
	{
		Play(0);
		Click("flameButton");
		// One of the 5 flames is spent, leaving 4, and a flame prop becomes the current item.
		Assert.Equal(4, PlayerDate.playerFlameNumber);
		Assert.Equal(PropsType.flame, BubbleFire.curItemDate.propsType);
		ItemListPosition goal = new ItemListPosition(6, 4);
		FireAt(GameManger.GetListPosToWoldPos(goal));
		// flameMovePos is copied right after firing, so the checks see the path as it was planned.
		var path = new System.Collections.Generic.List<ItemListPosition>(BubbleFire.flameMovePos);
		Assert.True(BubbleFire.fireingFlame);
		// The path begins at the goal, never passes the blocking (7, 4), moves one ring per step,
		// and every later cell is empty.
		Assert.True(path[0].Same(goal));
		Assert.DoesNotContain(path, p => p.Same(new ItemListPosition(7, 4)));
		for (int i = 1; i < path.Count; i++)
		{
			Assert.Equal(1, GameManger.BubbleRadiusDistance(path[i - 1], path[i]));
			Assert.True(i == 0 || At(path[i].vor, path[i].hor) == null);
		}
		Frames(120);
		Assert.False(BubbleFire.fireingFlame);
		// Once the flame lands, both the goal and the blocking bubble are gone.
		Assert.Null(At(6, 4));
		Assert.Null(At(7, 4));
	}
}

public class EndTests : Game
{
	/// <summary>
	/// Fires a steel ball at the item in row 0, column hor.
	/// </summary>
	static void SteelBallAtCrown(int hor)
	{
		BubbleFire.curItemDate = new ItemDate { itemType = ItemType.props, propsType = PropsType.steelBall };
		FireAt(At(0, hor).transform.position);
	}

	[Fact]
	public void Crown_passes_the_level_opens_the_next_one_and_asks_for_an_ad()
	{
		Play(0);
		SteelBallAtCrown(4);
		Frames(30);
		Assert.True(GameManger.gamePass);
		// gamePass is set within 30 frames, but the stars only show after 170 more, so star0 is
		// absent at this point.
		Assert.DoesNotContain("sprite star0: Star", Show());
		Frames(170);
		string show = Show();
		Assert.Contains("sprite star0: Star", show);
		int best = PlayerPrefs.GetInt(SaveList.bestScore + "Level1");
		Assert.True(best > 0);
		Assert.Contains("label scoreLabel: " + BobbleTools.NormalizedDigital(best), show);
		Assert.Contains("label newRecordLabel: New record", show);
		// Passing Level1 marks Level2 as passed, which is what opens it.
		Assert.Equal(1, PlayerPrefs.GetInt(SaveList.levelPass + "Level2"));
		Assert.DoesNotContain("Show InterAD", log.ToString());
		Frames(40);
		// The interstitial request is logged only after 40 more frames.
		Assert.Contains("Show InterAD", log.ToString());
		Go("nextButton", "Game");
		// curLevelNumber counts from 0, so the second level is 1.
		Assert.Equal(1, GameManger.curLevelNumber);
		// The next level is a gold level, so the one after it is opened.
		SteelBallAtCrown(5);
		Frames(200);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveList.levelPass + "Level4"));
	}

	[Fact]
	public void Pause_shows_the_panel_and_next_restart_and_back_work()
	{
		Play(0);
		Player.KeyDown(KeyCode.Escape);
		Frames(1);
		// Escape pauses the game and titles the panel Pause. On that panel, next resumes play.
		Assert.True(GameManger.gamePuash);
		Assert.Contains("label uiTittp: Pause", Show());
		Click("nextButton");
		Assert.False(GameManger.gamePuash);
		Click("backButton");
		Go("restartButton", "Game");
		Assert.False(GameManger.gamePuash);
		Click("backButton");
		Go("backButton", "Level", 1);

		// After two pauses, next on the level pass panel only opens the next level.
		Go("LevelUI", "Game");
		// Each round pauses with back and resumes with next, which gives the two pauses.
		for (int i = 0; i < 2; i++)
		{
			Click("backButton");
			Click("nextButton");
		}
		SteelBallAtCrown(4);
		Frames(200);
		Click("nextButton");
		Assert.Contains("sprite star0: Star", Show());
		Frames(100);
		Assert.Equal(1, GameManger.curLevelNumber);
	}

	[Fact]
	public void Unlimited_mode_loads_level_after_level_and_saves_a_new_best()
	{
		Go("unlimiteGameButon", "Game");
		// Unlimited mode titles the level Best.
		Assert.Contains("label gameLevelName: Best", Show());
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Equal(400, GameManger.gameScore);
		BubbleMove.inter.moveSpeed = 300;
		Frames(200);
		// At speed 300, levels keep loading, so the index passes 3 within 200 frames.
		Assert.True(GameManger.curLevelNumber > 3);
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(200);
		Assert.True(GameManger.gameOver);
		string show = Show();
		Assert.Contains("label uiTittp: Game Over", show);
		Assert.Contains("label bestScoreLabel: " + BobbleTools.NormalizedDigital(GameManger.gameScore), show);
		// The final score becomes the best, both in memory and in PlayerPrefs.
		Assert.Equal(GameManger.gameScore, PlayerDate.unlimitedModeBestScore);
		Assert.Equal(GameManger.gameScore, PlayerPrefs.GetInt(SaveList.unlimitedModeBestScore));
		Go("backButton", "Start", 1);
	}

	[Fact]
	public void Unlimited_mode_plays_on_to_the_last_level()
	{
		Click("unlimiteGameButon");
		// Starting from index 4, the index ends at 6 with the grid overspilling instead of loading
		// more.
		GameManger.curLevelNumber = 4;
		Frames(100);
		BubbleMove.inter.moveSpeed = 300;
		Frames(120);
		Assert.Equal(6, GameManger.curLevelNumber);
		Assert.True(BubbleMove.overspill);
	}
}
