// Tests of the Home scene: the level menu, the rules screen, the intro music and the banner.
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
	[Fact]
	public void LevelZeroOpensTheRulesAndLockedLevelsIgnoreTaps()
	{
		var play = new Play("Home");
		// Alpha 0.5 marks level 5 as locked on the fresh data folder each Play starts with, and
		// tapping it must leave the pregame panel closed.
		Assert.Equal(0.5f, play.Get<SpriteRenderer>("level5").color.a);
		play.Do("tap level5");
		Assert.False(play.Active("pregame"));
		// Level 0 opens the rules panel with the game's name and rule text, and firstView is
		// hidden while it is shown.
		play.Do("tap level0");
		Assert.Equal("Remember Me", play.Text("gameName"));
		Assert.StartsWith("Hi there.", play.Text("gameRule"));
		Assert.False(play.Active("firstView"));
	}

	[Fact]
	public void BonusGameShowsOnceTheLastLevelIsReached()
	{
		var play = new Play("Home");
		Assert.False(play.Active("bonusGame"));
		PlayerPrefs.SetInt("gameProgress", 12);
		// Home is loaded again after the progress is set, so the menu is built with progress 12:
		// the bonus entry appears and level 12 is fully opaque.
		play.Do("load Home");
		Assert.True(play.Active("bonusGame"));
		Assert.Equal(1f, play.Get<SpriteRenderer>("level12").color.a);
		Assert.Contains("scene loaded: FeelBeat", play.Do("tap bonusGame"));
	}

	[Fact]
	public void EscapeLeavesTheRulesThenQuits()
	{
		var play = new Play("Home");
		// The first escape closes the rules and goes back to the level menu; the next escape, with
		// no panel open, quits.
		play.Do("tap level0", "key escape");
		Assert.True(play.Active("level0"));
		Assert.False(play.Active("pregame"));
		Assert.Contains("Application.Quit", play.Do("key escape"));
	}

	[Fact]
	public void StartLoadsTheStageOpenedWithTheLoadingText()
	{
		var play = new Play("Home");
		PlayerPrefs.SetInt("gameProgress", 1);
		play.Do("load Home", "tap level1");
		// The loading text is fetched while Home is still shown, and is checked after the tap that
		// loads game1.
		var loading = play.Get<GUIText>("loading");
		Assert.Contains("scene loaded: game1", play.Do("tap start"));
		Assert.True(loading.enabled);
	}

	[Fact]
	public void IntroPlaysOneOfItsSongsAndTheBannerIsRequested()
	{
		var play = new Play("Home");
		var intro = GameObject.Find("intro").GetComponent<introMusic>();
		// The intro's clip must be one of its songs, and the scene's startup must have printed the
		// banner request.
		Assert.True(intro.audio.isPlaying);
		Assert.Contains(intro.audio.clip, intro.songs);
		Assert.Contains("ad requested: AdMob banner", play.Lines);
	}
}
