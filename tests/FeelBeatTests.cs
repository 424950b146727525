// Tests of the rhythm game: the song list and the download dialog (FeelBeat), playing a song, the
// pause and the end (ftb_play).
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FeelBeatTests
{
	/// <summary>
	/// Downloaded mp3 files sit in this folder under the run's DataPath; Downloaded fills it and
	/// the download test looks in it for song1.mp3.
	/// </summary>
	static string Songs(Play play) { return Path.Combine(play.DataPath, "downloadsongs"); }

	/// <summary>A new run with the given songs' mp3 files already downloaded.</summary>
	internal static Play Downloaded(params string[] songs)
	{
		var play = new Play("Home");
		// Created first because File.Copy throws when the target folder is missing; with no songs
		// given, the folder is left empty.
		Directory.CreateDirectory(Songs(play));
		// Copies from the songs folder beside the test binary without overwrite, so a name missing
		// there throws FileNotFoundException and a name given twice throws IOException.
		foreach (var song in songs) File.Copy(Path.Combine(System.AppContext.BaseDirectory, "songs", song + ".mp3"), Path.Combine(Songs(play), song + ".mp3"));
		return play;
	}

	/// <summary>The scene FeelBeat, with the given songs already downloaded.</summary>
	static Play List(params string[] downloaded)
	{
		var play = Downloaded(downloaded);
		// The files are copied before the scene loads, so they are already on disk when FeelBeat
		// starts.
		play.Do("load FeelBeat");
		return play;
	}

	[Fact]
	public void ListShowsTheSongsAndWhichAreDownloaded()
	{
		// Only song2 is present, so item0 is expected as not downloaded and item1 as downloaded,
		// with a play icon on action1.
		var play = List("song2");
		var shown = play.Do("show");
		Assert.Contains("text name0: Silent Song 1", shown);
		Assert.Contains("text name1: Silent Song 2", shown);
		Assert.Contains("item0 [not downloaded]", shown);
		Assert.Contains("item1 [downloaded]", shown);
		Assert.Equal("play", play.Get<Image>("action1").sprite.name);
	}

	[Fact]
	public void ConfirmDownloadsTheSongWithAGrowingBar()
	{
		// The server lives until the test returns; DownloadWithNoServerShowsTheError runs the same
		// taps without one and expects the error panel.
		using var server = new SongServer();
		var play = List();
		play.Do("tap item0");
		Assert.Equal("Download the song 'Silent Song 1' ?", play.Text("ask"));
		var bar = play.Get<ftb_download>("dialog").scaleFront;
		var widths = new System.Collections.Generic.List<float>();
		play.Do("tap download");
		// Polls at most 300 frames of 0.016 s, about 4.8 s, stopping as soon as the dialog closes,
		// and records the bar width after each frame.
		for (int frame = 0; frame < 300 && play.Active("dialog"); frame++) { play.Do("wait 0.016"); widths.Add(bar.sizeDelta.x); }
		// At least one sampled width strictly between 0 and 200 shows the bar was seen part way,
		// not only empty or full.
		Assert.Contains(widths, w => w > 0 && w < 200);
		Assert.True(File.Exists(Path.Combine(Songs(play), "song1.mp3")));
		Assert.False(play.Active("dialog"));
		Assert.Contains("item0 [downloaded]", play.Do("show"));
	}

	[Fact]
	public void CancelClosesTheDialogAndAsksForAnAdAdColonyFirst()
	{
		var play = List();
		play.Do("tap item1");
		// With no AdColony video ready, cancelling falls back to the AdMob interstitial; setting
		// videoReady switches the same cancel to an AdColony video.
		Assert.Contains("ad shown: AdMob interstitial", play.Do("tap cancel"));
		Assert.False(play.Active("dialog"));
		AdColony.videoReady = true;
		Assert.Contains("ad shown: AdColony video", play.Do("tap item1", "tap cancel"));
	}

	[Fact]
	public void DownloadWithNoServerShowsTheError()
	{
		var play = List();
		play.Do("tap item0", "tap download");
		for (int frame = 0; frame < 300 && !play.Active("error"); frame++) play.Do("wait 0.016");
		Assert.False(string.IsNullOrEmpty(play.Text("errorText")));
		Assert.False(play.Active("downloading"));
	}

	[Fact]
	public void EscapeLeavesTheListButNotWhileTheDialogIsOpen()
	{
		var play = List();
		play.Do("tap item0");
		// The first escape only closes the open dialog; the second leaves the list for Home.
		Assert.DoesNotContain("scene loaded", play.Do("key escape"));
		Assert.False(play.Active("dialog"));
		Assert.Contains("scene loaded: Home", play.Do("key escape"));
	}

	[Fact]
	public void AvailableSongIsPickedAndPlayed()
	{
		var play = List("song2");
		// Tapping a downloaded song loads ftb_play and stores its zero-based index and file name,
		// the same prefs Song in FtbPlayTests writes directly.
		Assert.Contains("scene loaded: ftb_play", play.Do("tap item1"));
		Assert.Equal(1, PlayerPrefs.GetInt("FTB_songPick"));
		Assert.Equal("song2", PlayerPrefs.GetString("ftb_fileName"));
	}
}

public class FtbPlayTests
{
	/// <summary>ftb_play on a downloaded song, its mp3 loaded.</summary>
	static Play Song(int pick)
	{
		// pick is zero-based while files are numbered from 1: pick 0 plays song1.mp3, pick 1
		// song2.mp3.
		var play = FeelBeatTests.Downloaded("song" + (pick + 1));
		// Writes the prefs the list would set on a tap, so ftb_play loads without going through
		// FeelBeat.
		PlayerPrefs.SetInt("FTB_songPick", pick);
		PlayerPrefs.SetString("ftb_fileName", "song" + (pick + 1));
		play.Do("load ftb_play");
		// Checked right after the load, before any wait, so the button must start hidden until the
		// mp3 is read.
		Assert.False(play.Active("btnStart"));
		return Started(play);
	}

	/// <summary>Waits for the start button, which shows once the mp3 is read.</summary>
	static Play Started(Play play)
	{
		for (int frame = 0; frame < 300 && !play.Active("btnStart"); frame++) play.Do("wait 0.016");
		// The tap's output must not report 'no active object', so the start button was active when
		// tapped.
		Assert.DoesNotContain("no active object", play.Do("tap btnStart"));
		return play;
	}

	static GameObject Orb(string name) { return Engine.Objects.First(o => o.name == name); }

	/// <summary>Waits until the orb is within dz of its pad (in the frame the touch begins), then touches its pad.</summary>
	static string Hit(Play play, string orb, float dz, float seconds = 0)
	{
		// The loop below waits while z + 4 - 10 * Step is still above dz; with Step 0.016 and dz
		// 0.15, an orb at z -3.7 gives 0.14 and the touch is sent.
		var o = Orb(orb);
		while (o.transform.position.z + 4 - 10 * Engine.Step > dz) play.Do("wait 0.016");
		// The pad index is (x + 3) / 2 truncated, so x of -3, -1, 1 and 3 give pads 0 to 3; a hold
		// length is appended only when seconds is positive.
		return play.Do("touch pad" + (int)((o.transform.position.x + 3) / 2) + (seconds > 0 ? " " + seconds : ""));
	}

	/// <summary>
	/// Counts star0 to star2 whose alpha is exactly 1.
	/// </summary>
	static int Lit(Play play) { return Enumerable.Range(0, 3).Count(i => play.Get<Image>("star" + i).color.a == 1); }

	[Fact]
	public void ChartBuildsOrbsDoublesAndHoldsAndTheStartButtonWaitsForTheMp3OnADeviceWithADecimalComma()
	{
		var culture = CultureInfo.CurrentCulture;
		// de-DE uses a decimal comma, so the chart and mp3 must still load under it; the caller's
		// culture is restored in finally.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			var play = Song(0);
			var orbs = Engine.Objects.Where(o => o.name.StartsWith("Orb ")).ToList();
			Assert.Equal(14, orbs.Count);
			Assert.Equal(2, orbs.Where(o => o.name == "Orb 10").Select(o => o.transform.position.x).Distinct().Count());
			Assert.Equal("holdOrb", Orb("Orb 11").tag);
			Assert.Equal(56, Orb("Orb 11").GetComponent<holdOrb>().myTrails.Length);
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void StartTypesTheNameThenPlaysTheSongAndCountsItsLengthDown()
	{
		var play = Song(0);
		var audio = play.Get<AudioSource>("game");
		play.Do("wait 0.65");
		Assert.StartsWith(play.Text("songName"), "Silent Song 1");
		Assert.NotEqual("Silent Song 1", play.Text("songName"));
		Assert.False(audio.isPlaying);
		play.Do("wait 1.6");
		Assert.True(audio.isPlaying);
		Assert.Equal(12, audio.clip.length, 0);
		Assert.False(play.Active("UIName"));
		Assert.Equal("0 : 11", play.Text("timeLeft"));
	}

	[Fact]
	public void TouchesScoreByTimingTheComboMultipliesFromTenAndAMissResetsIt()
	{
		var play = Song(0);
		Hit(play, "Orb 0", 0.15f);
		Assert.Equal("4", play.Text("score"));
		Hit(play, "Orb 1", 0.75f);
		Hit(play, "Orb 2", -0.5f);
		Assert.Equal("8", play.Text("score"));
		// Orbs 3 to 9 make hits 4 to 10 in a row: six add 4 each and the tenth is doubled to 8, so
		// 8 + 24 + 8 = 40.
		for (int i = 3; i < 10; i++) Hit(play, "Orb " + i, 0.15f);
		Assert.Equal("40", play.Text("score"));
		// Orbs 10 and 11 pass untouched, resetting the combo, so orb 12 adds the base 4 again.
		Hit(play, "Orb 12", 0.15f);
		Assert.Equal("44", play.Text("score"));
	}

	[Fact]
	public void HoldingThroughAHoldScoresItsTrailsAndLiftingEarlyStopsThem()
	{
		var play = Song(0);
		var trails = Orb("Orb 11").GetComponent<holdOrb>().myTrails;
		Hit(play, "Orb 11", 0.15f, 1.7f);
		Assert.All(trails, t => Assert.False(t.activeSelf));
		// 56 trails with no miss as the tapped head leaves: 9 x1, 20 x2 from combo 10, 27 x3 from 30.
		Assert.Equal("130", play.Text("score"));

		play.Do("load ftb_play");
		Started(play);
		trails = Orb("Orb 11").GetComponent<holdOrb>().myTrails;
		// Lifting after 0.5 s leaves some trails scored, and the further 1.5 s wait must hide no
		// more of them.
		Hit(play, "Orb 11", 0.15f, 0.5f);
		int held = trails.Count(t => !t.activeSelf);
		play.Do("wait 1.5");
		Assert.InRange(held, 10, 50);
		Assert.Equal(held, trails.Count(t => !t.activeSelf));
	}

	[Fact]
	public void EscapePausesAndResumeCarriesOnRetryReloadsAndQuitOpensTheList()
	{
		var play = Song(1);
		play.Do("wait 3.5");
		var left = play.Text("timeLeft");
		Assert.Contains("ad shown: AdMob interstitial", play.Do("key escape"));
		Assert.True(play.Active("dialogPause"));
		play.Do("wait 3", "tap resume", "wait 0.1");
		// The countdown reads as it did before the 3 s pause.
		Assert.Equal(left, play.Text("timeLeft"));
		Assert.True(play.Get<AudioSource>("game").isPlaying);
		play.Do("key escape");
		Assert.Contains("scene loaded: ftb_play", play.Do("tap retry"));
		Started(play).Do("wait 3", "key escape");
		Assert.Contains("scene loaded: FeelBeat", play.Do("tap quit"));
	}

	[Fact]
	public void EndShowsStarsByHitsAgainstBeatsAndKeepsTheBestScorePerSong()
	{
		var play = Song(0);
		play.Do("wait 15.5");
		Assert.Equal("NO SCORE :( ", play.Text("inform"));
		Assert.Equal(0, Lit(play));

		play.Do("tap retry");
		Started(play);
		Hit(play, "Orb 0", 0.15f);
		play.Do("wait 14");
		Assert.Equal("new best score: 4", play.Text("inform"));
		Assert.Equal(1, Lit(play));
		Assert.Equal(4, PlayerPrefs.GetInt("best_score_0"));

		play.Do("tap retry");
		Started(play);
		Hit(play, "Orb 0", 0.15f);
		play.Do("wait 14");
		// An equal score is not a new best, and the best is kept per pick, so best_score_1 is not
		// written here.
		Assert.Equal("SCORE: 4 | BEST: 4", play.Text("inform"));
		Assert.Contains("open URL: https://www.facebook.com/ExampleStudioPage", play.Do("tap facebook"));
		Assert.False(PlayerPrefs.HasKey("best_score_1"));
	}
}
