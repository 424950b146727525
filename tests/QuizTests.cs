// Tests of the stages game2 (Yes Or No), game4 (Memory Flip), game9 (Knowledge) and game10 (The Song).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class QuizTests
{
	/// <summary>The button that answers the shown question right, from game2's answer key.</summary>
	static string Game2Right(Play play, bool right = true)
	{
		// Key reads a private instance field of the scene's game2 component by reflection.
		T Key<T>(string field) { return (T)typeof(game2).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Play.Control<game2>()); }
		// The shown question is looked up in strQuestion, and the same index in correct gives the
		// answer, 0 meaning yes.
		int answer = Key<int[]>("correct")[Array.IndexOf(Key<string[]>("strQuestion"), play.Text("question"))];
		// If right is false the other button is chosen: answer 0 with right false gives tap no.
		return "tap " + ((answer == 0) == right ? "yes" : "no");
	}

	[Fact]
	public void Game2IsWonByTenRightAnswersEachAddingASecond()
	{
		var play = new Play("game2");
		var c = Play.Control<game2>();
		string output = play.Do("wait 0.3");
		for (int n = 0; n < 10; n++)
		{
			float before = c.endTime;
			output += play.Do(Game2Right(play));
			// Each right answer moves endTime exactly 1 s later.
			Assert.Equal(before + 1, c.endTime);
			output += play.Do("wait 0.3");
		}
		play.Ended(output, "youWin");
	}

	[Fact]
	public void Game2WrongAnswerTakesThreeSecondsAndLosesWithThreeOrFewerLeft()
	{
		var play = new Play("game2");
		var c = Play.Control<game2>();
		play.Do("wait 0.3");
		float before = c.endTime;
		play.Do(Game2Right(play, false));
		// A wrong answer moves endTime exactly 3 s earlier.
		Assert.Equal(before - 3, c.endTime);
		play.Do("wait 14");
		// Between 2 and 3 s remain, so the next wrong answer's 3 s penalty leaves none and the
		// lose dialog opens at once.
		Assert.InRange(c.endTime - Time.time, 2, 3);
		play.Do(Game2Right(play, false));
		Assert.True(play.Active("lDialog"));
	}

	[Fact]
	public void Game2PauseKeepsTheTimeAndTheClockLoses()
	{
		var play = new Play("game2");
		var c = Play.Control<game2>();
		play.Do("wait 0.3");
		float left = c.endTime - Time.time;
		play.Do("key escape", "wait 5", "tap resume");
		// A 5 s pause leaves the remaining time within 0.1 s of before.
		Assert.InRange(c.endTime - Time.time, left - 0.1f, left);
		// The lose dialog is still absent 19.5 s later but opens within one more second.
		play.Do("wait 19.5");
		Assert.False(play.Active("lDialog"));
		play.Do("wait 1");
		Assert.True(play.Active("lDialog"));
	}

	static string Flip(Play play, int cell)
	{
		// Engine.GuiButtons holds the grid cells; the tap goes to the centre of a cell's rect,
		// e.g. x 10 and width 40 give 30.
		var r = Engine.GuiButtons[cell].rect;
		return play.Do("tapat " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
	}

	[Fact]
	public void Game4IsWonByFlippingEveryPair()
	{
		var play = new Play("game4");
		var c = Play.Control<game4>();
		string output = play.Do("wait 0.3");
		// The 18 cells are grouped by the image randomArray maps them to; each group's first and
		// last cells are flipped as a pair, then 0.6 s passes.
		foreach (var pair in Enumerable.Range(0, 18).GroupBy(x => c.flipImg[c.randomArray[x]]))
			output += Flip(play, pair.First()) + Flip(play, pair.Last()) + play.Do("wait 0.6");
		play.Ended(output, "youWin");
	}

	[Fact]
	public void Game4MissTurnsBothBackAndCostsTimeAndAFaceUpCardIgnoresATap()
	{
		var play = new Play("game4");
		var c = Play.Control<game4>();
		play.Do("wait 0.3");
		// b is the first cell whose image differs from cell 0's, so flipping a then b is a miss.
		int a = 0, b = Enumerable.Range(1, 17).First(x => c.flipImg[c.randomArray[x]] != c.flipImg[c.randomArray[0]]);
		Flip(play, a);
		// A second tap on the face-up cell is ignored: pickCount stays 1 and it still shows a
		// photo.
		Flip(play, a);
		Assert.Equal(1, c.pickCount);
		Assert.StartsWith("photo", Engine.GuiButtons[a].image);
		float before = c.endtime;
		Flip(play, b);
		play.Do("wait 0.6");
		// After 0.6 s the miss has taken 1.5 s from endtime and turned both cells back to cover.
		Assert.Equal(before - 1.5f, c.endtime);
		Assert.Equal("cover", Engine.GuiButtons[a].image);
		Assert.Equal("cover", Engine.GuiButtons[b].image);
		play.Ended(play.Do("wait 49"), "lDialog");
	}

	[Fact]
	public void Game9IsWonByTenRightAnswersAndLostByOneWrong()
	{
		var play = new Play("game9");
		var c = Play.Control<game9_control>();
		string output = "";
		// opt holds the four shown options; tapping the index of theCorrect answers right.
		for (int n = 0; n < 10; n++) output += play.Do("wait 0.35") + play.Do("tap option" + Array.IndexOf(c.opt, c.theCorrect));
		play.Ended(output, "youWin");

		play.Do("load game9", "wait 0.35");
		// The reload brings a new control object, so c is read again before opt is used.
		c = Play.Control<game9_control>();
		// The first option that differs from theCorrect is a wrong answer.
		play.Ended(play.Do("tap option" + Enumerable.Range(0, 4).First(i => c.opt[i] != c.theCorrect)), "lDialog");
	}

	[Fact]
	public void Game10IsWonByTenRightNamesAndLostByAWrongOne()
	{
		var play = new Play("game10");
		var c = Play.Control<game10_control>();
		string output = play.Do("wait 0.3");
		for (int n = 0; n < 10; n++) output += play.Do("wait 0.35") + play.Do("tap option" + Array.IndexOf(c.opt, c.theCorrect));
		play.Ended(output, "youWin");

		// 0.65 s is the 0.3 s start wait plus the 0.35 s each round waits before its options are
		// tapped.
		play.Do("load game10", "wait 0.65");
		c = Play.Control<game10_control>();
		play.Ended(play.Do("tap option" + Enumerable.Range(0, 4).First(i => c.opt[i] != c.theCorrect)), "lDialog");
	}

	[Fact]
	public void Game10PauseMovesTheDeadlineAndSilenceLoses()
	{
		var play = new Play("game10");
		var c = Play.Control<game10_control>();
		play.Do("wait 0.65");
		float left = c.endTime - Time.time;
		play.Do("key escape", "wait 2", "tap resume");
		// A 2 s pause must leave the remaining time within 0.1 s of before.
		Assert.InRange(c.endTime - Time.time, left - 0.1f, left);
		Assert.False(play.Active("lDialog"));
		// With no answer, the stage loses within 3.2 s after the resume.
		play.Ended(play.Do("wait 3.2"), "lDialog");
	}
}
