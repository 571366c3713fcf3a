/*
 * Drives Program.Run with typed lines on a freshly built scene and checks the console text for
 * shots, ball returns, bounce volume, scoring, high score, the countdown and skipped lines. The
 * constructor deletes the saved prefs, rebuilds and steps one frame so Start has run. Play swaps
 * in a new writer on each call, so each check sees only that call's output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the scene as the start does and plays typed lines
public class ArcadeTests {
	static StringWriter seen;

	static string Play(params string[] lines) {
		Console.SetOut(seen = new StringWriter());
		foreach (var l in lines) Program.Run(l);
		return seen.ToString();
	}

	public ArcadeTests() {
		// Deleted so that no high score saved by an earlier test is read.
		File.Delete("PlayerPrefs.txt");
		Program.Build();
		Play("wait 0.02");
	}

	[Fact]
	public void ShotLaunchesActiveBallAndNextBallIsReturned() {
		// The repeated up must not shoot a second time, and Ball2 stays untouched until more
		// frames pass.
		var o = Play("down 500 700", "up 500 200", "up 500 200");
		Assert.Single(o.Split('\n'), l => l == "Ball1 shot with force 1370 along (0.11, 0.5, 0.86)");
		Assert.DoesNotContain("Ball2", o);
		o = Play("wait 0.2", "down 500 700", "up 500 200");
		Assert.Contains("Ball2 at (0, 1, -5)\nBall2 shot with force 1370", o);
		Assert.Equal(new[] { 0, 1, 0 }, Program.balls.Select(b => b.activeBall));
		Assert.Contains("Ball3 at (0, 1, -5)", Play("wait 0.2"));
	}

	[Theory]
	[InlineData("down 600 700", "up 400 200", "1389.26 along (-0.02, 0.5, 0.87)")] // leftward
	[InlineData("down 400 600", "up 800 200", "1402.84 along (0, 0.5, 0.87)")] // near straight
	public void DragTurnsTheShot(string down, string up, string shot) {
		Assert.Contains("Ball1 shot with force " + shot, Play(down, up));
	}

	[Fact]
	public void BounceVolumeFadesWithDistance() {
		Assert.Contains("sound hit at volume 0.5", Play("down 500 700", "up 500 200", "bounce 0 2 22"));
	}

	[Fact]
	public void BasketCountsOnceAShotAndKeepsHighScore() {
		Play("down 500 700", "up 500 200");
		var o = Play("in", "in");
		Assert.Equal("HighScore: 1\n1\nScore: 1\nsound check at volume 1\nsound check at volume 1\n", o);
		// An empty Play only resets the capture, so the wall trigger's output, which must be none,
		// is seen alone.
		Play();
		Program.basket.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
		Assert.Equal("", seen.ToString());
		// Rebuilding keeps the prefs file, so the saved high score of 1 shows again.
		Program.Build();
		Assert.Contains("HighScore: 1", Play("wait 0.02"));
	}

	[Fact]
	public void TimerCountsDownTicksAndEndsTheRound() {
		var o = Play("wait 61");
		Assert.Contains("Clock: 00:58", o);
		Assert.DoesNotContain("-", o);
		// Tick-tock plays only after the clock has shown 00:06.
		Assert.True(o.IndexOf("tickTock") > o.IndexOf("Clock: 00:06"));
		Assert.True(o.Split("tickTock").Length > 6);
		Assert.Contains("Clock: 00:00", o);
		Assert.EndsWith("Level Finished\nBall1 hidden\nBall2 hidden\nBall3 hidden\nMenuButton hidden\nPauseCanvas shown\nResumeButton hidden\n", o);
		Assert.Equal("", Play("wait 1"));
	}

	[Fact]
	public void NewStartPosMovesTheNextReturn() {
		Assert.Contains("Ball2 at (7.84, 1, -5)", Play("newstart", "down 500 700", "up 500 200", "wait 0.2"));
	}

	[Fact]
	public void OtherLinesAreSkipped() {
		Assert.Equal("skipped: jump\nskipped: wait x\nskipped: in\n", Play("jump", "wait x", "in"));
	}
}
