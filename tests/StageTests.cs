// Tests of the stage dialogs (pause, lose, win with best time, progress and achievement) and of
// the stages game0, game1, game3, game5 and game11, played through the host's scenes.
using UnityEngine;
using Xunit;

public class StageTests
{
	static void Won(Play play, string output)
	{
		play.Ended(output, "youWin");
		// A win also shows congratulations in congrat.
		Assert.Equal("congratulations", play.Text("congrat"));
	}

	static void Lost(Play play, string output) { play.Ended(output, "lDialog"); }

	static string PlayGame0Piece(Play play)
	{
		// At 0.4 s the countdown reads 12, so 12.8 s passes it; three questions are then answered
		// by the label starting with right, 0.5 s apart.
		var output = play.Do("wait 12.8");
		for (int q = 0; q < 3; q++) output += play.TapText("right") + play.Do("wait 0.5");
		return output;
	}

	[Fact]
	public void Game0IsWonByRememberingAndLostByAWrongAnswer()
	{
		var play = new Play("game0");
		play.Do("wait 0.4");
		Assert.Equal("12", play.Text("countdown"));
		// Two remembered pieces win, with 0.6 s between them and 0.5 s after the second.
		var output = PlayGame0Piece(play) + play.Do("wait 0.6") + PlayGame0Piece(play) + play.Do("wait 0.5");
		Won(play, output);

		play.Do("load game0", "wait 13");
		// 13 s after the reload the countdown is over, and the first wrong answer loses.
		Lost(play, play.TapText("wrong"));
	}

	[Fact]
	public void Game1IsWonByTappingInOrderAndLostOutOfOrder()
	{
		var play = new Play("game1", seed: 3);
		var output = play.Do("wait 0.4");
		for (int n = 0; n < 3; n++)
		{
			// For an order such as "tap button2, button0, then button1", Substring(4) drops "tap "
			// and removing ", then" gives "button2, button0, button1", which is split and tapped
			// in turn.
			var order = play.Text("order");
			if (order == "tap the right one") output += play.Do("tap right");
			else foreach (var button in order.Substring(4).Replace(", then", ",").Split(", ")) output += play.Do("tap " + button);
			output += play.Do("wait 1.7");
		}
		Won(play, output);

		play.Do("load game1", "wait 0.4");
		// Depending on the order shown, wrong0 or button0 is tapped, and the lose dialog must
		// open.
		Lost(play, play.Text("order") == "tap the right one" ? play.Do("tap wrong0") : play.Do("tap button0"));
	}

	[Fact]
	public void Game3IsWonByCatchingAndLostByAWrongPick()
	{
		var play = new Play("game3");
		var output = play.Do("wait 0.4");
		// Three catches, each followed by a 3.4 s wait, win.
		for (int n = 0; n < 3; n++) output += play.Do("tap right", "wait 3.4");
		Won(play, output);

		play.Do("load game3", "wait 0.4");
		Lost(play, play.Do("tap wrong1", "wait 3"));
	}

	[Fact]
	public void Game5IsWonByTheHeaviestAndLostByAWrongPickOrTheClockAndThenEscapePausesNothing()
	{
		var play = new Play("game5");
		var output = play.Do("wait 0.4");
		for (int n = 0; n < 3; n++) output += play.Do("tap right", "wait 0.7");
		Won(play, output);
		// Escape on the win dialog must print no exception.
		Assert.DoesNotContain("Exception", play.Do("key escape"));

		play.Do("load game5", "wait 0.4");
		Lost(play, play.Do("tap wrong0"));
		play.Do("key escape");
		// After a loss, escape opens no pause dialog.
		Assert.False(play.Active("pDialog"));
		play.Do("load game5", "wait 11");
		// Left alone, the stage has no lose dialog at 11 s but ends on it by 12.5 s.
		Assert.False(play.Active("lDialog"));
		Lost(play, play.Do("wait 1.5"));
	}

	[Fact]
	public void Game11KeepsAWrongWordUntilClearedAndIsWonBySpelling()
	{
		var play = new Play("game11", seed: 2);
		play.Do("wait 0.4");
		// With seed 2 the first piece is piece0 or piece1, whose words are WOLF and XOXO.
		var piece = play.Active("piece0") ? "piece0" : "piece1";
		var word = piece == "piece0" ? "WOLF" : "XOXO";
		foreach (var tile in new[] { "i0", "i1", "i2", "i3" }) play.Do("tap " + tile);
		Assert.Equal(4, WordSlots(play).Length);
		// A fifth tap on a full wrong word keeps i4 on screen and does not lose; clear then
		// empties every slot.
		play.Do("tap i4");
		Assert.Contains("i4", play.Do("show"));
		Assert.False(play.Active("lDialog"));
		play.Do("tap clear");
		Assert.Empty(WordSlots(play));

		string output = "";
		for (int n = 0; n < 2; n++)
		{
			// These tile orders spell each piece's word; pieces alternate, so two rounds cover
			// both and win.
			var letters = piece == "piece0" ? new[] { "i4", "i2", "i1", "i0" } : new[] { "i1", "i0", "i3", "i4" };
			foreach (var tile in letters) output += play.Do("tap " + tile);
			Assert.Contains(word, output);
			output += play.Do("wait 0.7");
			piece = piece == "piece0" ? "piece1" : "piece0";
			word = piece == "piece0" ? "WOLF" : "XOXO";
		}
		Won(play, output);
	}

	static string[] WordSlots(Play play)
	{
		// A word slot is a text line named w plus a digit, at least 10 characters long.
		return System.Array.FindAll(play.Do("show").Split('\n'), l => l.StartsWith("text w") && l.Length > 9 && char.IsDigit(l[6]));
	}

	[Fact]
	public void WinDialogKeepsBestTimeProgressAndAchievementAndNextOpensTheNextStage()
	{
		var play = new Play("game3");
		PlayerPrefs.SetInt("gameProgress", 7);
		play.Do("wait 0.4", "tap right", "wait 3.4", "tap right", "wait 3.4", "tap right", "wait 3.4");
		// Progress 7 is kept and not lowered, while the win records a new best time and sets
		// achievement3.
		Assert.StartsWith("new best score: 0 mins 1", play.Text("result"));
		Assert.Equal(7, PlayerPrefs.GetInt("gameProgress"));
		Assert.Equal(1, PlayerPrefs.GetInt("achievement3"));

		// With progress 2, winning game3 after the retry raises it to 4; the 5 s wait comes before
		// the first tap.
		PlayerPrefs.SetInt("gameProgress", 2);
		play.Do("tap retry", "wait 5", "tap right", "wait 3.4", "tap right", "wait 3.4", "tap right", "wait 3.4");
		// A second win shows its score beside the stored best.
		Assert.Matches(@"^score: 0 mins 1\d secs \| your best: 0 mins 1\d secs$", play.Text("result"));
		Assert.Equal(4, PlayerPrefs.GetInt("gameProgress"));

		Assert.Contains("game4", play.Do("tap next"));
		// next opens game4 and stores 4 as gameCode.
		Assert.Equal(4, PlayerPrefs.GetInt("gameCode"));
	}

	[Fact]
	public void PauseHidesThePieceUntilResumeAndRetryReloadsTheStage()
	{
		var play = new Play("game5");
		play.Do("wait 0.4");
		var piece = play.Active("piece0") ? "piece0" : play.Active("piece1") ? "piece1" : "piece2";
		// Escape hides the piece and shows pDialog; resume reverses both.
		play.Do("key escape");
		Assert.False(play.Active(piece));
		Assert.True(play.Active("pDialog"));
		play.Do("tap resume");
		Assert.True(play.Active(piece));
		Assert.False(play.Active("pDialog"));

		play.Do("tap wrong0");
		// retry on the lose dialog reloads game5, which opens without a lose dialog.
		Assert.Contains("scene loaded: game5", play.Do("tap retry"));
		Assert.False(play.Active("lDialog"));
	}
}
