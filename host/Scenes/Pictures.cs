// Host scenes of the stages game6 (Find Differences), game7 (Music Cocktail) and game8 (Taken
// Card), each with the stage dialogs.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Each piece: "picture" (a wrong tap there goes to onTapWrong) and "twin", each with spots spot0..4 that mark each other found.</summary>
	static void Game6()
	{
		var s = NewStage();
		var c = Add<game6_control>(s.control);
		Add<UICamera>(Obj("uiCamera"));
		c.small = new GameObject[2];
		for (int n = 0; n < 2; n++)
		{
			var piece = c.small[n] = Obj("piece" + n, null, 0, 0, 0, false);
			var picture = Pic("picture", piece, -3.5f, 0, 6);
			var twin = Pic("twin", piece, 3.5f, 0, 6);
			var wrong = Add<UIButtonMessage>(picture);
			wrong.target = s.control;
			wrong.functionName = "onTapWrong";
			for (int i = 0; i < 5; i++)
				foreach (var side in new[] { picture, twin })
				{
					var spot = Pic("spot" + i, side, i % 3 * 2 - 2, i < 3 ? 2 : -2, 1);
					spot.transform.localPosition = new Vector3(spot.transform.localPosition.x, spot.transform.localPosition.y, -0.1f);
					spot.renderer.enabled = false;
					var found = Add<game6_found>(spot);
					found.clone = side == picture ? twin : picture;
					found.control = s.control;
				}
		}
		c.sound = Clips("spot", 3);
		c.countdown = Label("countdown", null, 0, 4.5f);
		c.timeBack = Pic("timeBack", null, 0, 4.5f, 0, false);
		Wire(c, s);
	}

	/// <summary>playBtn, six names name0..5 (label, back sprite and collider in one), the info label.</summary>
	static void Game7()
	{
		var s = NewStage();
		var c = Add<game7_control>(s.control);
		c.songs = Songs();
		c.playBtn = Pic("play", null, 0, 3, 1.5f, false);
		c.names = new UILabel[6];
		c.nameBack = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			c.nameBack[i] = Pic("name" + i, null, i % 3 * 4 - 4, i < 3 ? 1 : -1, 0, false);
			Box(c.nameBack[i], 3.5f, 1.5f);
			c.names[i] = Add<UILabel>(c.nameBack[i]);
		}
		c.checkBack = new[] { Blank("unchecked"), Blank("checked"), Blank("played"), Blank("not played") };
		c.info = Label("info", null, 0, 4);
		Wire(c, s);
	}

	/// <summary>Seven cards shown one by one (show0..6), then seven guess buttons card0..6 and the less and more rows.</summary>
	static void Game8()
	{
		var s = NewStage();
		var buttons = Obj("buttons", null, 0, 0, 0, false);
		var info = Label("info", null, 0, 4);
		var show = Add<game8_cardshow>(Obj("cardshow"));
		Add<AudioSource>(show.gameObject).clip = AudioClip.Create("flip", 1);
		show.cards = new GameObject[7];
		for (int i = 0; i < 7; i++) show.cards[i] = Pic("show" + i, null, 0, 1, 0, false);
		show.btg = buttons;
		show.info = info;

		var c = Add<game8_control>(s.control);
		c.cardImg = Blanks("card", 7);
		c.buttons = new Collider2D[7];
		for (int i = 0; i < 7; i++) c.buttons[i] = Pic("card" + i, buttons, i * 1.6f - 4.8f, -1, 1.4f).collider2D;
		c.lessObj = Obj("less", null, -3, 2.5f, 0, false);
		c.moreObj = Obj("more", null, 3, 2.5f, 0, false);
		c.lessCard = new GameObject[3];
		c.moreCard = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			(c.lessCard[i] = Pic("lessCard" + i, c.lessObj, i - 1, 0)).renderer.enabled = false;
			(c.moreCard[i] = Pic("moreCard" + i, c.moreObj, i - 1, 0)).renderer.enabled = false;
		}
		c.sound = Clips("guess", 3);
		c.info = info;
		c.btGroup = buttons;
		c.theCard = Pic("theCard", null, 0, 1);
		Wire(c, s);
	}
}
