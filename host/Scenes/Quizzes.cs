// Host scenes of the stages game2 (Yes Or No), game4 (Memory Flip, drawn with OnGUI), game9
// (Knowledge) and game10 (The Song), each with the stage dialogs.
using UnityEngine;

public static partial class Scenes
{
	static void Game2()
	{
		var s = NewStage();
		var c = Add<game2>(s.control);
		c.uiroot = Obj("uiroot");
		c.questionTxt = Label("question", c.uiroot, 0, 2);
		c.countdown = Label("countdown", c.uiroot, 0, 4.5f);
		// The yes and no buttons are 2 by 2 Pics under the inactive btGroup, so they stay hidden
		// until the group is activated.
		c.btGroupd = Obj("btGroup", null, 0, 0, 0, false);
		c.bt_yes = Pic("yes", c.btGroupd, -2, -2, 2).collider2D;
		c.bt_no = Pic("no", c.btGroupd, 2, -2, 2).collider2D;
		// A null parent puts both bars at the scene root, and both start inactive.
		TimeBar(null, out c.timeBack, out c.timeScale);
		c.sound = Clips("answer", 2);
		Wire(c, s);
	}

	/// <summary>Eighteen cards as nine pairs: both cards of a pair show the same picture.</summary>
	static void Game4()
	{
		var s = NewStage();
		var c = Add<game4>(s.control);
		c.myGUI = new GUISkin();
		c.flipImg = new Texture2D[18];
		// Even slots get a new texture named photo<i/2>, and each odd slot reuses the texture just
		// before it. For example, slots 4 and 5 both hold the same "photo2" object.
		for (int i = 0; i < 18; i++) c.flipImg[i] = i % 2 == 0 ? new Texture2D { name = "photo" + i / 2 } : c.flipImg[i - 1];
		c.flipCover = new Texture2D { name = "cover" };
		c.flipEmpty = new Texture2D { name = "empty" };
		c.sound = Clips("flip", 3);
		c.countdown = Label("countdown", null, 0, 4.5f);
		TimeBar(null, out c.timeBack, out c.timeScale);
		Wire(c, s);
	}

	static void Game9()
	{
		var s = NewStage();
		var c = Add<game9_control>(s.control);
		c.quizGroup = Obj("quizGroup", null, 0, 0, 0, false);
		c.btGroup = Obj("btGroup", null, 0, 0, 0, false);
		c.uiLab = new UILabel[5];
		c.uiLab[0] = Label("question", c.quizGroup, 0, 2);
		c.button = new Collider2D[4];
		for (int i = 0; i < 4; i++)
		{
			// Option i sits at x = (i % 2) * 6 - 3 and y = 1 - (i / 2) * 1.5, so option0 is at
			// (-3, 1) and option3 at (3, -0.5). uiLab[0] is the question, so option i is uiLab[i +
			// 1]. Button i, at the same spot under btGroup, has a 5 by 1.5 box but no sprite.
			c.uiLab[i + 1] = Label("option" + i, c.quizGroup, i % 2 * 6 - 3, 1 - i / 2 * 1.5f);
			c.button[i] = Box(Obj("button" + i, c.btGroup, i % 2 * 6 - 3, 1 - i / 2 * 1.5f), 5, 1.5f);
		}
		c.sound = Clips("answer", 2);
		Wire(c, s);
	}

	static void Game10()
	{
		var s = NewStage();
		var c = Add<game10_control>(s.control);
		Add<UICamera>(Obj("uiCamera"));
		c.songs = Songs();
		c.sound = Clips("answer", 2);
		c.countScale = Pic("countScale", null, 6, 0, 0, false);
		var buttons = Obj("buttons", null, 0, 0, 0, false);
		// quizGroup holds just the one buttons object.
		c.quizGroup = new[] { buttons };
		c.uiLab = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			c.uiLab[i] = Label("option" + i, buttons, i % 2 * 6 - 3, 1 - i / 2 * 1.5f);
			// The collider sits on the label object itself, so `tap option2` reaches the
			// game10_button with code 2.
			Box(c.uiLab[i].gameObject, 5, 1.5f);
			var b = Add<game10_button>(c.uiLab[i].gameObject);
			b.code = i;
			b.control = s.control;
		}
		Wire(c, s);
	}
}
