// Tests of the stage game12 (Tree of Life): its control, every round kind, and the shuffle the rounds share.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Game12Tests
{
	/// <summary>
	/// Looked up on every access, so it follows the scene reloaded by At or by 'load game12'.
	/// </summary>
	static game12_theControl Control { get { return GameObject.Find("control").GetComponent<game12_theControl>(); } }

	/// <summary>
	/// Reads a private instance field by reflection; a wrong name makes GetField return null and
	/// GetValue then throws.
	/// </summary>
	static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

	/// <summary>The scene with the control started on the given round, shown after its second.</summary>
	static Play At(int round, int seed = 1)
	{
		var play = new Play("game12", seed);
		// progress is set right after the load and before any wait, so the control starts on the
		// given round instead of the first.
		typeof(game12_theControl).GetField("progress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Control, round);
		play.Do("wait 1.05");
		return play;
	}

	static T Round<T>(int round) where T : Component { return Control.roundGames[round].GetComponent<T>(); }

	static string TapAll(Play play, params GameObject[] objects) { return string.Concat(objects.Select(play.TapAt)); }

	static int Value(GameObject number) { return int.Parse(number.GetComponent<TextMesh>().text); }

	/// <summary>The right or a wrong play of each round kind but the compound and the tree.</summary>
	static string PlayRound(Play play, int round, bool right)
	{
		switch (round)
		{
			case 0:
				// The icons need 0.7 s more; the right play taps them all in array order, the
				// wrong one taps the second first.
				play.Do("wait 0.7");
				var icons = Round<appearorder>(0).icons;
				return right ? TapAll(play, icons) : play.TapAt(icons[1]);
			case 1:
				return play.Do("tap " + Round<colormost>(1).color.First(t => (t.tag == "CORRECT") == right).name);
			case 2:
				// For a text such as '6 ? 2 = 3' this gives 6, 2, 3 and results 8, 4, 12, 3
				// (integer division), so the right play taps divide and the wrong one plus.
				var n = Round<game12_math1>(2).math.text.Split(' ').Where(w => w != "?" && w != "=").Select(int.Parse).ToArray();
				var results = new[] { n[0] + n[1], n[0] - n[1], n[0] * n[1], n[0] / n[1] };
				// FindIndex takes the first match, so when two operations give the same result the
				// earlier name is tapped.
				return play.Do("tap " + new[] { "plus", "minus", "times", "divide" }[Array.FindIndex(results, v => (v == n[2]) == right)]);
			case 3:
			case 4:
				// Sorted ascending, then reversed for round 4; the wrong play taps the last of
				// that order first.
				var numbers = (round == 3 ? Round<game12_numorder>(3).numbers : Round<game12_numrever>(4).numbers).OrderBy(Value).ToArray();
				if (round == 4) Array.Reverse(numbers);
				return right ? TapAll(play, numbers) : play.TapAt(numbers.Last());
			case 5:
				// The card suffix is the target sprite name without its first three characters;
				// the wrong play taps three other cards of 0 to 5, each followed by 1.25 s.
				var target = GameObject.Find("target").GetComponent<SpriteRenderer>().sprite.name.Substring(3);
				var cards = right ? new[] { target } : new[] { "0", "1", "2", "3", "4", "5" }.Where(c => c != target).Take(3);
				return string.Concat(cards.Select(c => play.Do("tap card" + c, "wait 1.25")));
			case 6:
				var mems = Round<game12_posi>(6).mems;
				// Sprite names are read before the 3.55 s wait that brings the question.
				var seen = mems.Select(m => m.GetComponent<SpriteRenderer>().sprite.name).ToList();
				play.Do("wait 3.55");
				var asked = GameObject.Find("question").GetComponent<TextMesh>().text;
				// The comparison groups as (asked == text) == right, so the right play taps the
				// asked image's position and the wrong one the first other.
				return play.TapAt(mems[seen.FindIndex(s => asked == "Where was " + s + " ?" == right)]);
			case 7:
				return play.Do("tap " + Round<game12_wronglogo>(7).signs.First(s => s.GetComponent<SpriteRenderer>().sprite.name.StartsWith("wrong") == right).name);
			case 8:
				var sum = Round<math2>(8);
				return play.Do("tap " + sum.options.First(o => (o.text == sum.thecorrect.ToString()) == right).name);
			case 9:
				return right ? play.Do("tap step0", "tap step1", "tap step2", "tap step3") : play.Do("tap step1");
			default:
				return play.Do(right ? "tap right" : "tap wrong0");
		}
	}

	static void Completed(Play play, int round)
	{
		// 0.5 s after the play the finished round no longer tests true and the next is still
		// hidden; 0.55 s later, 1.05 s in all, it shows.
		play.Do("wait 0.5");
		Assert.False(Control.roundGames[round]);
		Assert.False(Control.roundGames[round + 1].activeSelf);
		play.Do("wait 0.55");
		Assert.True(Control.roundGames[round + 1].activeSelf);
	}

	static void Lost(Play play, string output) { play.Ended(output, "loseDialog"); }

	[Theory]
	[InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
	[InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
	public void EachRoundKindIsCompletedByTheRightPlayAndLostByAWrongOne(int round)
	{
		var play = At(round);
		PlayRound(play, round, true);
		Completed(play, round);
		// The wrong play uses a fresh run with seed 7, and its output plus 0.1 s more must reach
		// the lose dialog.
		play = At(round, seed: 7);
		Lost(play, PlayRound(play, round, false) + play.Do("wait 0.1"));
	}

	/// <summary>The compound round's three parts: yes/no, song title, logic question.</summary>
	static string Part(Play play, string part, bool right)
	{
		if (part == "song")
		{
			var song = GameObject.Find("song").GetComponent<game12_song>();
			return play.Do("tap " + song.options.First(o => (o.text == song.theCorrect) == right).name);
		}
		var answering = GameObject.Find(part).GetComponent(part == "yn" ? typeof(game12_yn) : typeof(iqtext));
		// The private correct array indexed by theRandom gives the right choice: correct 2 makes
		// the right play tap iq2 and the wrong one iq0.
		int correct = Field<int[]>(answering, "correct")[Field<int>(answering, "theRandom")];
		var choices = part == "yn" ? new[] { "yes", "no" } : new[] { "iq0", "iq1", "iq2", "iq3" };
		return play.Do("tap " + choices.Where((c, i) => (i == correct) == right).First());
	}

	[Fact]
	public void CompoundRoundCompletesOnlyWhenAllThreePartsAreRight()
	{
		var play = At(11);
		Part(play, "yn", true);
		Part(play, "song", true);
		// Two right parts only cover their panels; the round still waits for the logic question.
		Assert.True(play.Active("ynCover") && play.Active("songCover"));
		play.Do("wait 1.1");
		Assert.True(play.Active("compound"));
		Part(play, "iq", true);
		Completed(play, 11);

		foreach (var wrong in new[] { "yn", "song", "iq" })
		{
			// Each wrong part gets a fresh run, so one wrong answer alone loses.
			play = At(11);
			Lost(play, Part(play, wrong, false));
		}
	}

	[Fact]
	public void WrongLogoCanBeAnySignAndAnyOddLogo()
	{
		var play = At(7);
		var signs = new System.Collections.Generic.HashSet<string>();
		var logos = new System.Collections.Generic.HashSet<string>();
		// Forty reloads of the round, each setting progress again; sign3 and 'wrong logo7' must
		// each turn up at least once.
		for (int n = 0; n < 40; n++)
		{
			var odd = Round<game12_wronglogo>(7).signs.First(s => s.GetComponent<SpriteRenderer>().sprite.name.StartsWith("wrong"));
			signs.Add(odd.name);
			logos.Add(odd.GetComponent<SpriteRenderer>().sprite.name);
			play.Do("load game12");
			typeof(game12_theControl).GetField("progress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Control, 7);
			play.Do("wait 1.05");
		}
		Assert.Contains("sign3", signs);
		Assert.Contains("wrong logo7", logos);
	}

	[Fact]
	public void TimedRoundRunsOutPauseKeepsTheSecondsAndTheDialogsLoadHomeAndGame12()
	{
		var play = At(10);
		play.Do("wait 1");
		float bar = GameObject.Find("scaleTime").transform.localScale.x;
		Assert.Contains("ad shown: AdMob interstitial", play.Do("key escape"));
		Assert.True(play.Active("pauseDialog"));
		Assert.False(play.Active("gravity"));
		play.Do("wait 3", "tap resume", "wait 0.02");
		// Within 0.03 of the bar read before the pause, so the 3 s spent paused did not shrink it.
		Assert.InRange(GameObject.Find("scaleTime").transform.localScale.x, bar - 0.03f, bar);
		Assert.True(play.Active("gravity"));
		// 4.1 s more runs the timer out.
		Lost(play, play.Do("wait 4.1"));
		Assert.Contains("scene loaded: game12", play.Do("tap retry"));

		play = At(10);
		play.Do("key escape");
		Assert.Contains("scene loaded: Home", play.Do("tap home"));
	}

	[Fact]
	public void TreeMissesCostHeartsAndThreeLose()
	{
		var play = At(13);
		Assert.False(play.Active("tCount"));
		var tapbar = GameObject.Find("tapbar");
		for (int miss = 0; miss < 2; miss++)
		{
			// With the stub's 720-pixel-high screen this taps at (4, 717), which this test treats
			// as a miss.
			play.Do(string.Format(CultureInfo.InvariantCulture, "tapat 4 {0}", Screen.height - 3));
			Assert.False(play.Active("tapbar"));
			play.Do("wait 1.5");
			// Misses remove heart2, then heart1; the third miss loses.
			Assert.False(play.Active("heart" + (2 - miss)));
			Assert.True(play.Active("tapbar"));
		}
		Lost(play, play.Do(string.Format(CultureInfo.InvariantCulture, "tapat 4 {0}", Screen.height - 3), "wait 1.5"));
	}

	[Fact]
	public void TreeCatchPlaysTheWinSequenceAndTheLastRoundWinsTheStage()
	{
		var play = At(13);
		// After the catch: resu at 1.2 s, firework and the tree scaled to 0.6 at 4 s, resu gone at
		// 5 s, firework gone at 5.7 s, the stage win dialog at 6.9 s.
		play.Do("tap tapbar", "wait 1.2");
		Assert.True(play.Active("resu"));
		Assert.False(play.Active("heart0"));
		play.Do("wait 2.8");
		Assert.True(play.Active("firework(Clone)"));
		Assert.Equal(0.6f, GameObject.Find("theTree").transform.localScale.x, 2);
		play.Do("wait 1");
		Assert.False(play.Active("resu"));
		play.Do("wait 0.7");
		Assert.False(play.Active("firework(Clone)"));
		play.Ended(play.Do("wait 1.2"), "eDialog");
	}

	[Fact]
	public void ShuffleSometimesLeavesTheFirstItemFirst()
	{
		new Play("Home");
		var rounds = new GameObject("round").AddComponent<randomizeArray>();
		// At least one of 200 shuffles must start with 0.
		var firsts = Enumerable.Range(0, 200).Select(_ => rounds.shuffleInt(rounds.creatAnSimpleIntArray(3))[0]).ToList();
		Assert.Contains(0, firsts);
	}
}
