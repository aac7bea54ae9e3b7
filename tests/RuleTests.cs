/*
 * Checks item rules on the first level. It covers special bubbles, obstacles and gold treasure met
 * by a straight shot, the classification helpers, saved level progress, the bomb and colour props,
 * and when combo text shows.
 */
using System;
using UnityEngine;
using Xunit;

// What a straight shot does to an item put in its way under the first level's grid, at (8, 5).
public class RuleTests : Game
{
	/// <summary>
	/// Launch() and Play(0) run on every call, and several tests call this more than once in a row.
	/// frames is how long to wait after firing.
	/// </summary>
	void Shoot(ItemDate inTheWay, ItemDate shot, int frames)
	{
		Launch();
		Play(0);
		Place(8, 5, inTheWay);
		BubbleFire.curItemDate = shot;
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(frames);
	}

	static ItemDate Props(PropsType type) { return new ItemDate { itemType = ItemType.props, propsType = type }; }

	static ItemDate Obstacle(ObstacleType type) { return new ItemDate { itemType = ItemType.obstacle, obstacleType = type }; }

	[Fact]
	public void Special_bubbles_dye_expand_and_match_two_colours()
	{
		Shoot(BobbleTools.GetBubbleDate(BubbleType.dyeingBubble, BubbleColor.yellow), Bubble(BubbleColor.red), 40);
		// The dye bubble turns its neighbour (7, 4) yellow and becomes a plain bubble itself.
		Assert.Equal(BubbleColor.yellow, At(7, 4).itemDate.bubbleColor);
		Assert.Equal(BubbleType.defulBubble, At(8, 5).itemDate.bubbleType);

		Shoot(BobbleTools.GetBubbleDate(BubbleType.expandBubble, BubbleColor.green), Bubble(BubbleColor.red), 40);
		// The expand bubble spreads green to (8, 4) and stays green itself.
		Assert.Equal("g", Scenes.Code(At(8, 4).itemDate));
		Assert.Equal("g", Scenes.Code(At(8, 5).itemDate));

		ItemDate two = BobbleTools.GetBubbleDate(BubbleType.two_colorBubble, BubbleColor.navy);
		two.bubbleColor02 = BubbleColor.yellow;
		// The red shot matches nothing; the two-colour bubble joins the two reds beside it.
		Shoot(two, Bubble(BubbleColor.red), 40);
		Assert.Null(At(8, 5));
		Assert.Null(At(7, 4));

		// Two-colour bubbles that share only their second colour match.
		Launch();
		Play(0);
		Place(8, 5, Two(BubbleColor.navy, BubbleColor.purple));
		Place(9, 5, Two(BubbleColor.orange, BubbleColor.purple));
		BubbleFire.curItemDate = Two(BubbleColor.green, BubbleColor.purple);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Null(At(8, 5));
		Assert.Null(At(9, 5));

		// An expand bubble at the wall puts no bubble outside the grid.
		Launch();
		Play(0);
		Place(7, 0, BobbleTools.GetBubbleDate(BubbleType.expandBubble, BubbleColor.green));
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(At(7, 0).transform.position);
		// The check runs on each of 30 frames, because an item with no list position could appear
		// briefly and be gone by the end.
		for (int i = 0; i < 30; i++)
		{
			Frames(1);
			Assert.DoesNotContain(Player.Objects, go => go.GetComponent<Item>() != null && go.GetComponent<Item>().listPos == null);
		}
		// The expand bubble at (7, 0) spreads green to (8, 0) inside the grid.
		Assert.Equal("g", Scenes.Code(At(8, 0).itemDate));
	}

	static ItemDate Two(BubbleColor color, BubbleColor color02)
	{
		ItemDate date = BobbleTools.GetBubbleDate(BubbleType.two_colorBubble, color);
		date.bubbleColor02 = color02;
		return date;
	}

	[Fact]
	public void Obstacles_pop_poison_and_speed_up_the_grid()
	{
		Shoot(Obstacle(ObstacleType.airBubble), Bubble(BubbleColor.green), 30);
		Assert.Equal("g", Scenes.Code(At(8, 5).itemDate));
		// A green shot into the air bubble scores 100 and settles as green at (8, 5).
		Assert.Equal(100, GameManger.gameScore);

		// A steel ball through an air bubble scores it once too.
		Shoot(Obstacle(ObstacleType.airBubble), Props(PropsType.steelBall), 0);
		// Frames are stepped one at a time until (8, 5) empties, capped at 60. One more frame lets
		// a second score show up if there were one, and the score must still be 100.
		for (int i = 0; i < 60 && At(8, 5) != null; i++) Frames(1);
		Frames(1);
		Assert.Equal(100, GameManger.gameScore);

		Shoot(Obstacle(ObstacleType.poison), Bubble(BubbleColor.green), 20);
		Assert.True(GameManger.gameOver);

		Shoot(Obstacle(ObstacleType.acceleratedDecline), Bubble(BubbleColor.green), 20);
		float y = ItemRoot.inter.transform.localPosition.y;
		Frames(60);
		// Over 60 frames the grid must drop more than 3 × moveSpeed.
		Assert.True(y - ItemRoot.inter.transform.localPosition.y > 3 * BubbleMove.inter.moveSpeed);
		Assert.Equal("g", Scenes.Code(At(8, 5).itemDate));
	}

	[Fact]
	public void Gold_treasure_in_the_way_adds_a_gold()
	{
		Shoot(new ItemDate { itemType = ItemType.treasure, treasureType = TreasureType.gold }, Bubble(BubbleColor.green), 60);
		Assert.Equal("g", Scenes.Code(At(8, 5).itemDate));
		// The starting gold of 10 plus one from the treasure gives 11.
		Assert.Equal(11, PlayerDate.playerGold);
	}

	[Fact]
	public void Item_rules_on_the_items_a_level_holds()
	{
		Play(0);
		// Returns the first item in the level's rows, scanning columns 0 to 9, whose code matches.
		// It returns null if there is none.
		Func<string, ItemDate> item = code =>
		{
			for (int vor = 0; vor < GameManger.inSceneItemRow; vor++)
				for (int hor = 0; hor < 10; hor++)
					if (At(vor, hor) != null && Scenes.Code(At(vor, hor).itemDate) == code) return At(vor, hor).itemDate;
			return null;
		};
		ItemDate crown = item("K"), gold = item("$"), chest = item("C"), air = item("O"), red = item("r");
		Assert.Equal("defulBubble_red", red.itemTexture.name);
		Assert.Equal("crown", crown.itemTexture.name);
		Assert.True(BobbleTools.IsNoBlockingItem(gold) && BobbleTools.IsNoBlockingItem(chest) && BobbleTools.IsNoBlockingItem(air));
		Assert.False(BobbleTools.IsNoBlockingItem(crown) || BobbleTools.IsNoBlockingItem(red));
		Assert.True(BobbleTools.IsCrown(crown) && BobbleTools.IsAirBubble(air) && BobbleTools.IsColorToEliminateItem(red));
		Assert.False(BobbleTools.IsColorToEliminateItem(gold));
		// A bomb kills bubbles and crowns but not tieqiang. A steel ball kills bricks but not red
		// bubbles.
		Assert.True(BobbleTools.IsBombToDeathItem(red) && BobbleTools.IsBombToDeathItem(crown));
		Assert.False(BobbleTools.IsBombToDeathItem(Obstacle(ObstacleType.tieqiang)));
		Assert.True(BobbleTools.IsSteelBallToDeathItem(Obstacle(ObstacleType.brick)));
		Assert.False(BobbleTools.IsSteelBallToDeathItem(red));
		ItemDate steel = new ItemDate { itemType = ItemType.props, propsType = PropsType.steelBall };
		ItemDate bomb = new ItemDate { itemType = ItemType.props, propsType = PropsType.bomb };
		Assert.True(BobbleTools.IsNoBlockingProps(steel) && BobbleTools.IsTopHideItem(steel) && BobbleTools.IsTopHideItem(bomb));
		Assert.False(BobbleTools.IsNoBlockingProps(bomb));
		ItemDate two = BobbleTools.GetBubbleDate(BubbleType.two_colorBubble, BubbleColor.orange);
		two.bubbleColor02 = BubbleColor.navy;
		// The texture name puts navy before orange, even though orange is the first colour.
		Assert.Equal("two_colorBubble_navy_orange", two.itemTexture.name);
	}

	[Fact]
	public void Level_progress_saved_comes_back_after_a_restart()
	{
		// Saved by SaveDate and read back after a relaunch, both on the level screen, where 1200
		// prints as 1,200, and by a fresh LoadDate.
		BobbleLevelDate level = new BobbleLevelDate { levelKey = "Level2", isPass = true, lastScore = 1200, highestScore = 3400, starNumber = 2 };
		level.SaveDate();
		Launch();
		Go("startButton", "Level");
		string show = Show();
		Assert.Contains("label levelNumberLabel: [ffffff]Level [ffd801]2", show);
		Assert.Contains("label lastScoreLabel: 1,200", show);
		Assert.Contains("label highestScoreLabel: 3,400", show);
		BobbleLevelDate fresh = new BobbleLevelDate { levelKey = "Level2" };
		fresh.LoadDate();
		Assert.True(fresh.isPass);
		Assert.Equal(2, fresh.starNumber);
	}

	[Fact]
	public void Fired_bomb_blasts_and_colour_prop_matches_the_bubbles_it_touches()
	{
		Shoot(Bubble(BubbleColor.red), Props(PropsType.bomb), 40);
		Assert.Null(At(7, 4));
		Assert.Null(At(8, 5));
		// (6, 4) survives, which bounds the blast.
		Assert.NotNull(At(6, 4));

		// The blast reaches every cell two rings away, (7, 6) among them.
		Launch();
		Play(0);
		Place(7, 6, Bubble(BubbleColor.green));
		Place(8, 5, Bubble(BubbleColor.red));
		BubbleFire.curItemDate = Props(PropsType.bomb);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Null(At(7, 6));

		Launch();
		Play(0);
		BubbleFire.curItemDate = Props(PropsType.colorBubble);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Null(At(7, 4));
		Assert.Null(At(7, 5));
		// The colour prop removes the bubbles it touches at (7, 4) and (7, 5) but leaves (6, 4).
		Assert.NotNull(At(6, 4));
	}

	[Fact]
	public void Nine_or_more_popped_show_a_combo_text()
	{
		Play(0);
		// Seven reds are added next to the level's own, so the red shot pops nine or more.
		foreach (int[] p in new[] { new[] { 8, 3 }, new[] { 8, 4 }, new[] { 8, 5 }, new[] { 9, 2 }, new[] { 9, 3 }, new[] { 9, 4 }, new[] { 9, 5 } })
			Place(p[0], p[1], Bubble(BubbleColor.red));
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Contains("hud: Oh well", Show());
		Assert.Null(At(9, 2));

		// A colour prop that touches one cluster twice counts its six items once: no combo text.
		Launch();
		Play(0);
		foreach (int[] p in new[] { new[] { 8, 5 }, new[] { 9, 5 }, new[] { 10, 6 } })
			Place(p[0], p[1], Bubble(BubbleColor.red));
		BubbleFire.curItemDate = Props(PropsType.colorBubble);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Null(At(10, 6));
		Assert.DoesNotContain("hud: Great", Show());

		// A chest second in a falling cluster of 13: all of it falls, with one combo text.
		Launch();
		Play(0);
		Place(9, 6, new ItemDate { itemType = ItemType.treasure, treasureType = TreasureType.chest });
		// Row 9 takes columns 7 to 9 and rows 10 and 11 take columns 6 to 9, so 3 + 4 + 4 = 11
		// greens beside the chest at (9, 6).
		for (int vor = 9; vor <= 11; vor++)
			for (int hor = vor == 9 ? 7 : 6; hor <= 9; hor++)
				Place(vor, hor, Bubble(BubbleColor.green));
		BubbleFire.curItemDate = Bubble(BubbleColor.red);
		FireAt(new Vector3(0, 0.5f, 0));
		Frames(40);
		Assert.Null(At(11, 9));
		Assert.Contains("hud: Great", Show());
		// Great is shown and Oh well is not, so the fall gives exactly one combo text.
		Assert.DoesNotContain("hud: Oh well", Show());
	}
}
