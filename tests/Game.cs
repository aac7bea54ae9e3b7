using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new player would, through the host's scenes, and drives it.
public abstract class Game : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Game()
	{
		Console.SetOut(log);
		Player.Reset(1);
		PlayerPrefs.DeleteAll();
		Launch();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// A launch of the app: statics as a new process has them, then the first scene.
	protected void Launch()
	{
		Player.Reset(1);
		Player.throwErrors = true;
		PlayerDate.playerGold = PlayerDate.playerFlameNumber = PlayerDate.playerRiseNumber = PlayerDate.unlimitedModeBestScore = 0;
		GameSetting.gameMode = GameMode.DefulMode;
		GameManger.curLevelNumber = 0;
		AudionManger.musiceOff = AudionManger.soundOff = false;
		SelectLevelUI.levelBarValue = 0;
		Scenes.Register();
		Player.LoadScene("Init");
		Frames(100);
	}

	protected static void Frames(int n) { Player.Frames(n); }

	protected static void Click(string name, int k = 0)
	{
		Assert.True(Program.Click(name, k), "nothing to click: " + name);
	}

	// Clicks and lets the curtain close and the next scene open.
	protected static void Go(string name, string scene, int k = 0)
	{
		Click(name, k);
		Frames(100);
		Assert.Equal(scene, Player.scene);
	}

	protected static string Show() { return Program.Show(); }

	// Opens the Game scene on a level from level select.
	protected static void Play(int level)
	{
		Go("startButton", "Level");
		Go("LevelUI", "Game", level);
	}

	// Releases the mouse over a point in the world.
	protected static void FireAt(Vector3 world)
	{
		Vector3 p = ItemCamera.camera.WorldToScreenPoint(world);
		Program.Fire(p.x, p.y);
	}

	protected static Item At(int vor, int hor)
	{
		return GameManger.GetItemFromListPos(new ItemListPosition(vor, hor));
	}

	protected static Item Place(int vor, int hor, ItemDate date)
	{
		Item item = ObjectPool.AddItem(date);
		item.listPos = new ItemListPosition(vor, hor);
		GameManger.AddItemToList(item);
		item.SetPostion(GameManger.GetListVector3Pos(item.listPos));
		return item;
	}

	protected static ItemDate Bubble(BubbleColor color)
	{
		return BobbleTools.GetBubbleDate(BubbleType.defulBubble, color);
	}
}
