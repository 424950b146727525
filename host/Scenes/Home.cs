// Host scene 0, Home: the level menu (homeControl), the rules screen (pregame), the bonus game's
// button to FeelBeat, the intro music and the banner ad.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Home()
	{
		var home = Add<homeControl>(Obj("homeControl"));
		home.firstView = Obj("firstView");
		home.levels = new GameObject[13];
		home.button = new Collider2D[13];
		// Levels fill rows of five: x = -6 + (i % 5) * 3 and y = 3 - (i / 5) * 2.5, so level7 is
		// at (0, 0.5). Each has a 2 by 2 box whose collider goes into button[i].
		for (int i = 0; i < 13; i++)
		{
			home.levels[i] = Pic("level" + i, home.firstView, -6 + i % 5 * 3, 3 - i / 5 * 2.5f, 2);
			home.button[i] = home.levels[i].collider2D;
		}
		home.bonusGame = Pic("bonusGame", null, 6, -3, 1.5f, false);
		// bonusGame starts inactive. Its Button loads the scene by the name "FeelBeat", which
		// Register adds.
		Add<Button>(home.bonusGame).onClick.AddListener(() => Application.LoadLevel("FeelBeat"));
		home.prBack = Pic("prBack", null, 0, 0, 0, false);
		home.prName = Pic("prName", null, 0, 4, 0, false);

		// The rules screen starts inactive at z -1, with its own member picture, start button and
		// labels.
		var pre = Add<pregame>(home.pregame = Obj("pregame", null, 0, 0, -1, false));
		pre.member = Pic("member", home.pregame, 4, 0);
		pre.libMember = Blanks("member", 13);
		pre.startGame = Pic("start", home.pregame, 0, -3, 1.5f).collider2D;
		pre.uiroot = Obj("uiroot", home.pregame);
		pre.gameName = Label("gameName", pre.uiroot, 0, 3);
		pre.gameRule = Label("gameRule", pre.uiroot, 0, 1);
		pre.loading = Loading();

		var intro = Obj("intro");
		Add<AudioSource>(intro);
		Add<introMusic>(intro).songs = Clips("intro", 3);
		Add<adMobBanner>(Obj("banner"));
	}
}
