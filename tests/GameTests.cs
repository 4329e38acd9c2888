/*
 * xUnit tests that drive the example end to end: the constructor points PlayerPrefs at a new
 * temporary file and captures console output, then Play feeds actions as input lines to
 * Program.Main. The tests match the printed screens and log lines against patterns. Main rebuilds
 * the scene through LoadLevel on every call, and a test may keep calling Program.Act on the scene
 * that a run leaves behind.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static.
public class GameTests {
	/// <summary>
	/// Shared by every Play call in a test, so Play returns all output so far and not just the
	/// latest run.
	/// </summary>
	StringWriter output = new();

	public GameTests() {
		PlayerPrefs.path = Path.GetTempFileName();
		// quitting is static and the Quit test sets it; left set, Main would read no actions at
		// all.
		Application.quitting = false;
		Console.SetOut(output);
	}

	string Play(string level, string actions) {
		Console.SetIn(new StringReader(actions));
		Program.Main(new[] { level });
		return output.ToString();
	}

	[Fact]
	public void Launch() {
		PlayerPrefs.SetInt("Player Coins", 7);
		Assert.Matches(@"Authenticated!\nInterstitial loaded\nBanner shown\nAnalytics.*\ngamePanel \| startPanel \| coinsUI \[Coins: 7] \| level[123]\n$", Play("0", ""));
	}

	[Fact]
	public void StartAndTimer() {
		Assert.Matches(@"Banner hidden\ngamePanel \| controlsUI \| timerUI \[59.90]", Play("1", "wait 1\nBtnStart"));
		Assert.Matches(@"controlsUI \| coinsUI.*\n(.*\n)*gameOverPanel \[0.2]", Play("0", "BtnStart\nfinish"));
	}

	[Fact]
	public void Finish() {
		Play("0", "BtnStart");
		// The game-over text is then expected to read 42.5678, which is 0.1 s above this value,
		// and the leaderboard 42567.
		GameObject.FindWithTag("GameController").GetComponent<GameController>().myTimer = 42.4678f;
		Assert.Matches(@"^gameOverPanel \[42.5678\d*] \| coinsUI", Program.Act("finish"));
		Program.Act("BtnScores");
		Assert.Matches("FinishSound plays\nBanner shown\nInterstitial shown\nLeaderboard: .*42567\n", output.ToString());
	}

	[Fact]
	public void Coins() {
		Assert.Contains("[Coins: 5]", Play("0", "AddCoins 5"));
		// Coins saved by the first run are read back after the reload, so 5 + 2 = 7.
		Assert.Contains("[Coins: 7]", Play("0", "BtnRetry\nAddCoins 2"));
	}

	[Fact]
	public void TimeBonus() {
		// BtnStart's frame leaves 59.90; AddTime adds 10 and its frame takes 0.1, giving 69.80.
		Assert.Contains("timerUI [69.80]", Play("1", "BtnStart\nAddTime"));
	}

	[Fact]
	public void SpeedPickup() {
		// Back to 30 in the tenth second; the second boost finds the pickup gone.
		Assert.Matches(@"top speed 50\n.*\n.*\ncar top speed 30\n.*\n.*\n$", Play("0", "boost\nwait 9\nwait 1\nboost"));
	}

	[Fact]
	public void Reload() {
		string played = Play("1", "BtnStart\nBtnRetry\nBtnStart\nBtnMenu\nBtnStart\nBtnMainMenu\nBtnStart");
		Assert.Matches(@"(startPanel \| coinsUI \[Coins: 0] \| level[123]\nBanner hidden\n.*timerUI \[59.90](.|\n)*){4}", played);
		Assert.Contains("Interstitial shown", played);
	}

	[Fact]
	public void StorePagesAndPlayGames() {
		Assert.Matches("market://details.*\n.*\n.*market://search.*\n.*\nAchievements: none\n.*\nLeaderboard: ", Play("0", "BtnRate\n\nBtnMore\nBtnAchv\nBtnScores"));
	}

	[Fact]
	public void Quit() {
		// No closes the exit panel; Yes ends the run before the last action.
		Assert.Matches(@"Interstitial shown\n.*panelExit.*\n.*startPanel \| coinsUI.*\n.*\n$", Play("0", "BtnQuit\nNo\nYes\nBtnStart"));
	}
}
