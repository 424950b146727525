// Tests of the stages game6 (Find Differences), game7 (Music Cocktail) and game8 (Taken Card).
using System.Linq;
using UnityEngine;
using Xunit;

public class PictureTests
{
	[Fact]
	public void Game6IsWonByFiveFindsInEachPictureAndAFindCountsOnceInBoth()
	{
		var play = new Play("game6");
		var c = Play.Control<game6_control>();
		play.Do("wait 0.4");
		float end = c.endTime;
		// spot0 is tapped by name and then its twin by screen point: the second tap on the same
		// difference must not add to found or change endTime, and both copies become visible.
		string output = play.Do("tap spot0") + play.TapAt(GameObject.Find("twin/spot0"));
		Assert.Equal(1, c.found);
		Assert.Equal(end, c.endTime);
		Assert.True(GameObject.Find("picture/spot0").renderer.enabled);
		Assert.True(GameObject.Find("twin/spot0").renderer.enabled);
		// Five finds and a 0.7 s wait move on to the second picture, where tapping twin spot0
		// shows picture/spot0 again; four more finds there win.
		output += play.Do("tap spot1", "tap spot2", "tap spot3", "tap spot4", "wait 0.7");
		output += play.TapAt(GameObject.Find("twin/spot0"));
		Assert.True(GameObject.Find("picture/spot0").renderer.enabled);
		output += play.Do("tap spot1", "tap spot2", "tap spot3", "tap spot4", "wait 0.4");
		play.Ended(output, "youWin");
	}

	[Fact]
	public void Game6WrongTapsCostTwoSecondsPauseKeepsTheTimeAndTheClockLoses()
	{
		var play = new Play("game6");
		var c = Play.Control<game6_control>();
		play.Do("wait 0.4");
		float left = c.endTime - Time.time;
		// A tap on the picture away from any spot moves endTime 2 s closer; the range allows up to
		// 0.1 s for the frames the tap takes.
		play.Do("tap picture");
		Assert.InRange(c.endTime - Time.time, left - 2.1f, left - 2);
		left = c.endTime - Time.time;
		// After a 3 s pause the remaining time must be within 0.1 s of its value before, so
		// pausing moved endTime forward.
		play.Do("key escape", "wait 3", "tap resume");
		Assert.InRange(c.endTime - Time.time, left - 0.1f, left);
		// After 57 s there are 0 to 2 s left, so the next wrong tap's 2 s penalty ends the stage
		// on the lose dialog.
		play.Do("wait 57");
		Assert.InRange(c.endTime - Time.time, 0, 2);
		play.Ended(play.Do("tap picture"), "lDialog");

		// A fresh game6 left alone loses by the time 61.3 s have passed.
		play.Do("load game6");
		play.Ended(play.Do("wait 61.3"), "lDialog");
	}

	/// <summary>Plays a turn of game7: the played songs (or, if not, the decoys) are picked.</summary>
	static string Game7Turn(Play play, bool right)
	{
		var c = Play.Control<game7_control>();
		// All six shown names must differ.
		var shown = Enumerable.Range(0, 6).Select(i => play.Text("name" + i)).ToList();
		Assert.Equal(6, shown.Distinct().Count());
		// With right true this keeps the options found in usedSongs; with false, only the others.
		var picks = Enumerable.Range(0, 6).Where(i => c.usedSongs.Contains(c.options[i]) == right);
		return play.Do(picks.Select(i => "tap name" + i).ToArray()) + play.Do("wait 0.45");
	}

	[Fact]
	public void Game7IsWonByTwelveFindsWithNoNameTwiceInATurn()
	{
		var play = new Play("game7");
		string output = play.Do("wait 0.55");
		// Three right picks a turn: after turn 2 the info line reads turn 2/5 - found 6/12, so
		// four turns reach 12/12 and win before a fifth.
		for (int turn = 1; turn <= 4; turn++)
		{
			output += Game7Turn(play, true);
			Assert.Equal("turn " + turn + "/5 - found " + turn * 3 + "/12", play.Text("info"));
			output += play.Do("wait 2.1");
		}
		play.Ended(output, "youWin");
	}

	[Fact]
	public void Game7CountsANamePickedTwiceOnceAndFiveShortTurnsLose()
	{
		var play = new Play("game7");
		var c = Play.Control<game7_control>();
		play.Do("wait 0.55");
		int played = Enumerable.Range(0, 6).First(i => c.usedSongs.Contains(c.options[i]));
		// Tapping the same played name twice counts once, so pickCount stays 1.
		play.Do("tap name" + played, "tap name" + played);
		Assert.Equal(1, c.pickCount);
		string output = "";
		// Five turns of decoys add no finds, leaving found at the one earlier pick, and the stage
		// ends on the lose dialog.
		for (int turn = 1; turn <= 5; turn++) output += Game7Turn(play, false) + play.Do("wait 2.1");
		Assert.Equal(1, c.found);
		play.Ended(output, "lDialog");
	}

	[Fact]
	public void Game8IsWonByTheHiddenCardAfterTheShow()
	{
		var play = new Play("game8");
		var c = Play.Control<game8_control>();
		// At 6 s the buttons are still hidden; the card is tapped 1.5 s later.
		play.Do("wait 6");
		Assert.False(play.Active("buttons"));
		play.Ended(play.Do("wait 1.5", "tap card" + c.theNumber, "wait 2.1"), "youWin");
	}

	[Fact]
	public void Game8ShowsLowerAndHigherGuessesInTheirRowsAndThreeMissesLose()
	{
		// Seed 5 puts theNumber in 1 to 5, so cards one below and one above it both exist among
		// card0 to card6.
		var play = new Play("game8", seed: 5);
		var c = Play.Control<game8_control>();
		Assert.InRange(c.theNumber, 1, 5);
		// A guess one below shows in the less row and leaves the more row hidden.
		play.Do("wait 7.5", "tap card" + (c.theNumber - 1), "wait 0.6");
		Assert.True(GameObject.Find("less/lessCard0").renderer.enabled);
		Assert.False(play.Active("more"));
		play.Do("tap card" + (c.theNumber + 1), "wait 0.6");
		Assert.True(GameObject.Find("more/moreCard0").renderer.enabled);
		// After two misses the info line warns that one chance is left.
		Assert.Equal("guess the card i picked - you have only 1 chance left!", play.Text("info"));
		// The first card more than one away from theNumber is neither the answer nor an earlier
		// guess, so it is the third miss.
		int third = Enumerable.Range(0, 7).First(i => System.Math.Abs(i - c.theNumber) > 1);
		play.Ended(play.Do("tap card" + third, "wait 1.6"), "lDialog");
	}
}
