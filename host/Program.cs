// The start, in place of the Unity player: loads the first scene, then turns typed commands into
// frames and input and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Registers the scenes before loading "Init", then feeds standard input to Run one line at a
	/// time; the loop ends on quit or at end of input, and only quit calls Player.Quit.
	/// </summary>
	public static void Main()
	{
		// Makes invariant culture the default for every thread, so numbers parse and print with
		// "." whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Player.LoadScene("Init");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Blank lines and lines starting with # are skipped without an echo; other lines are
			// echoed with "> " so each command's output follows it.
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			if (!Run(line)) break;
		}
	}

	// Runs one command; false for quit.
	public static bool Run(string line)
	{
		// Main passes only lines with text, so w holds at least one word; runs of spaces collapse,
		// so "frames   3" splits into frames and 3.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "frames": Player.Frames(int.Parse(w[1])); break;
			case "click":
				// Without K the first match is clicked; a failed click prints a message and still
				// returns true, so the loop goes on.
				if (!Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 0)) Console.WriteLine("nothing to click: " + w[1]);
				break;
			// The key is pressed and then one frame runs, so scripts see it during an Update.
			case "key": Player.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Player.Frame(); break;
			case "fire": Fire(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
			case "load": Player.LoadScene(w[1]); break;
			case "pause": Player.Pause(); break;
			case "show": Console.Write(Show()); break;
			case "quit": Player.Quit(); return false;
			default: Console.WriteLine("commands: frames N, click NAME [K], key NAME, fire X Y, load SCENE, pause, show, quit"); break;
		}
		return true;
	}

	// Raises onClick of the K-th active clickable object named NAME.
	public static bool Click(string name, int k)
	{
		// Only objects named NAME that have a UIEventListener, are active in the hierarchy and
		// have no collider or an enabled one are counted, in Player.Objects order.
		foreach (GameObject go in Player.Objects)
		{
			UIEventListener listener = go.GetComponent<UIEventListener>();
			Collider collider = go.GetComponent<Collider>();
			if (go.name != name || listener == null || !go.activeInHierarchy || (collider != null && !collider.enabled)) continue;
			// Post-decrement: with k = 0 the first match is taken; with k = 2 the first two are
			// skipped and the third is clicked.
			if (k-- > 0) continue;
			// A match whose onClick is null still counts as clicked and returns true.
			if (listener.onClick != null) listener.onClick(go);
			return true;
		}
		return false;
	}

	// Press at a screen pixel (y up), release a frame later.
	public static void Fire(float x, float y)
	{
		// The release gets its own frame because BubbleFire.Update shoots on
		// Input.GetMouseButtonUp, so the shot is taken on the second frame.
		Player.Mouse(true, new Vector3(x, y, 0));
		Player.Frame();
		Player.Mouse(false, new Vector3(x, y, 0));
		Player.Frame();
	}

	/// <summary>
	/// Lowercase, unlike bool.ToString, which gives True and False.
	/// </summary>
	static string B(bool b) { return b ? "true" : "false"; }

	public static string Show()
	{
		// Lists the scene and player totals, then each active object's label, sprite and slider,
		// then the tip, HUD entries and music, and in the Game scene the game state and the board.
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene: " + Player.scene);
		s.AppendLine("player: gold=" + PlayerDate.playerGold + " flame=" + PlayerDate.playerFlameNumber + " rise=" + PlayerDate.playerRiseNumber + " best=" + PlayerDate.unlimitedModeBestScore);
		List<HUDText> huds = new List<HUDText>();
		foreach (GameObject go in Player.Objects)
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			UISlider slider = go.GetComponent<UISlider>();
			// Newlines become spaces so each label stays on one output line.
			if (label != null) s.AppendLine("label " + go.name + ": " + label.text.Replace("\n", " "));
			if (sprite != null) s.AppendLine("sprite " + go.name + ": " + sprite.spriteName);
			if (slider != null) s.AppendLine("slider " + go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			// HUD components are gathered here and their entries printed after the tip, so they
			// come after every object line.
			if (go.GetComponent<HUDText>() != null) huds.Add(go.GetComponent<HUDText>());
		}
		if (TipsUI.inter != null && TipsUI.inter.gameObject.activeInHierarchy) s.AppendLine("tip: " + TipsUI.inter.tipsLabe.text);
		foreach (HUDText hud in huds)
			foreach (HUDText.Entry e in hud.visible) s.AppendLine("hud: " + e.text);
		AudioSource music = AudionManger.inter.GetComponent<AudioSource>();
		// Reading AudionManger.inter creates the manager if none exists yet; a stopped or muted
		// source prints none.
		s.AppendLine("music: " + (music.isPlaying && !music.mute ? music.clip.name : "none"));
		if (Player.scene == "Game")
		{
			s.AppendLine("game: score=" + GameManger.gameScore + " over=" + B(GameManger.gameOver) + " pass=" + B(GameManger.gamePass) + " pause=" + B(GameManger.gamePuash) + " overspill=" + B(BubbleMove.overspill));
			s.AppendLine("shooter: cur=" + Scenes.Code(BubbleFire.curItemDate) + " next=" + Scenes.Code(BubbleFire.nextItemDate));
			s.AppendLine("board:");
			for (int vor = 0; vor < GameManger.inSceneItemRow; vor++)
			{
				// Odd rows start with one space; with one-character codes separated by spaces this
				// shifts them half a cell, so rows 0 and 1 of three cells print as "a . b" and " .
				// c d".
				StringBuilder row = new StringBuilder(BobbleTools.IsOddNumber(vor) ? " " : "");
				for (int hor = 0; hor < GameSetting.bubbleHorQuantity; hor++)
				{
					Item item = GameManger.GetItemFromListPos(new ItemListPosition(vor, hor));
					// Empty cells print "."; items with no legend entry print "?" from
					// Scenes.Code.
					row.Append(item == null ? "." : Scenes.Code(item.itemDate)).Append(' ');
				}
				s.AppendLine(row.ToString().TrimEnd());
			}
		}
		return s.ToString();
	}
}
