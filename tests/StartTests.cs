/*
 * Checks the start screen. The music and sound toggles switch their icons and mute. The buttons
 * lead to the store, level select and unlimited game with the right game mode. Escape on Android
 * calls the Java bridge for back and exit.
 */
using UnityEngine;
using Xunit;

public class StartTests : Game
{
	[Fact]
	public void Music_toggle_mutes_the_music_and_turns_its_icon()
	{
		Assert.Contains("music: Happy Rainbow Islands - Short Loop 2", Show());
		Click("musicButton");
		Frames(1);
		Assert.Contains("sprite musicButtonIcon: MusicButton_Off", Show());
		Assert.Contains("music: none", Show());
		Click("soundButton");
		Assert.Contains("sprite soundButtonIcon: SoundButton_Off", Show());
		Assert.True(AudionManger.soundOff);
	}

	[Fact]
	public void Buttons_open_store_level_select_and_unlimited_game()
	{
		Go("storeButton", "Store");
		Go("backButton", "Start");
		Go("startButton", "Level");
		// Level select sets DefulMode, and the unlimited button sets UnlimitedMode.
		Assert.Equal(GameMode.DefulMode, GameSetting.gameMode);
		Go("backButton", "Start");
		Go("unlimiteGameButon", "Game");
		Assert.Equal(GameMode.UnlimitedMode, GameSetting.gameMode);
	}

	[Fact]
	public void Escape_on_android_asks_the_java_bridge_and_shows_the_exit_screen()
	{
		Player.platform = RuntimePlatform.Android;
		try
		{
			Player.KeyDown(KeyCode.Escape);
			Frames(1);
		}
		finally
		{
			// The platform is restored in finally, so a failing step cannot leave later tests
			// running as Android.
			Player.platform = RuntimePlatform.LinuxPlayer;
		}
		string text = log.ToString();
		Assert.Contains("ZYCrossPromotion.onBackPressed()", text);
		Assert.Contains("ZYCrossPromotion.showExitCP()", text);
	}
}
