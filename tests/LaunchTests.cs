/*
 * Checks the state just after launch: the start scene, a zero banner height, the analytics key and
 * channel, and a starting stock of 10 gold, 5 flames and 5 rises. It also checks that analytics
 * calls follow pause, resume and quit in order, and what the Test scene logs.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Game
{
	[Fact]
	public void Launch_opens_the_start_screen_and_gives_the_bonus_once()
	{
		Assert.Equal("Start", Player.scene);
		Assert.Equal(0, ADManger.ADHight);
		Assert.Equal("YOUR_IOS_APP_KEY", Umeng.Analytics.AppKey);
		Assert.Equal("App Store", Umeng.Analytics.ChannelId);
		Assert.Contains("player: gold=10 flame=5 rise=5", Show());
		// A second Launch() must leave the stock at 10/5/5, so the start bonus is not granted
		// twice.
		Launch();
		Assert.Contains("player: gold=10 flame=5 rise=5", Show());
	}

	[Fact]
	public void Analytics_follow_pause_resume_and_quit_and_the_banner_is_made_once()
	{
		Player.Pause();
		Player.Quit();
		string text = log.ToString();
		int pause = text.IndexOf("Umeng: onPause");
		// The pause index must be above 0, not just found, and the resume search starts from it,
		// so a resume logged before the pause would not count.
		Assert.True(pause > 0);
		Assert.True(text.IndexOf("Umeng: onResume", pause) > pause);
		Assert.Contains("Umeng: onKillProcess", text);
		// Single fails unless the log holds exactly one match, so a banner made again on resume
		// would fail the test.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, "banner created"));
	}

	[Fact]
	public void Test_scene_logs_the_ring_distance_and_starts_the_sample_analytics()
	{
		Player.LoadScene("Test");
		Frames(1);
		// Carriage returns are stripped so the check holds under either line ending.
		Assert.Contains("1\n1\n", log.ToString().Replace("\r", ""));
		Assert.Equal("app key", Umeng.Analytics.AppKey);
	}
}
