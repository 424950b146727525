// Host scenes of the stages game0, game1, game3, game5 and game11, and the dialogs every stage
// scene holds: pDialog (pause), lDialog (lose), youWin (win) with a gplachi object, and adMobInter.
// Missing art is blank; pictures whose answer the art would show are named "right" and "wrong<n>".
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Holds the objects NewStage makes for one stage scene. Wire copies four of them into the
	/// stage's control component.
	/// </summary>
	sealed class Stage
	{
		public GameObject control, pDialog, lDialog, eDialog, adMobInter;
	}

	/// <summary>The control object (with its sound) and the three dialogs pointing at it.</summary>
	static Stage NewStage()
	{
		// The control object carries an AudioSource whose clip is named "lose".
		var s = new Stage { control = Obj("control"), adMobInter = Obj("adMobInter") };
		Add<AudioSource>(s.control).clip = AudioClip.Create("lose", 1);
		Add<adMobInter>(s.adMobInter);
		// One hidden loading GUIText is shared by all three dialogs.
		var loading = Loading();

		// Each dialog is an inactive Pic with no collider, since its size is 0. Its buttons are
		// 1.5 square Pics at y -3, at x -3 (quit), 0 (retry) and 3 (resume or next). The quit and
		// retry names repeat across dialogs, so when more than one with a name is listed at once,
		// show appends an @x,y position for tapat.
		var p = Add<pDialog>(s.pDialog = Pic("pDialog", null, 0, 0, 0, false));
		p.btQuit = Pic("quit", s.pDialog, -3, -3, 1.5f).collider2D;
		p.btRetry = Pic("retry", s.pDialog, 0, -3, 1.5f).collider2D;
		p.btResume = Pic("resume", s.pDialog, 3, -3, 1.5f).collider2D;
		p.loading = loading;
		p.controlObject = s.control;

		var l = Add<lDialog>(s.lDialog = Pic("lDialog", null, 0, 0, 0, false));
		l.btQuit = Pic("quit", s.lDialog, -3, -3, 1.5f).collider2D;
		l.btRetry = Pic("retry", s.lDialog, 0, -3, 1.5f).collider2D;
		l.loading = loading;
		l.controlObject = s.control;

		var e = Add<youWin>(s.eDialog = Pic("youWin", null, 0, 0, 0, false));
		e.btQuit = Pic("quit", s.eDialog, -3, -3, 1.5f).collider2D;
		e.btRetry = Pic("retry", s.eDialog, 0, -3, 1.5f).collider2D;
		e.btNext = Pic("next", s.eDialog, 3, -3, 1.5f).collider2D;
		e.loading = loading;
		e.congrat = Label("congrat", s.eDialog, 0, 2);
		e.rst = Label("result", s.eDialog, 0, 1);
		e.libMember = Blanks("member", 13);
		e.member = Pic("member", s.eDialog, 4, 1);
		// The achievement component lives on its own root object, not under the win dialog.
		e.achievement = Add<gplachi>(Obj("gplachi"));
		// The dialogs are moved to z -5 only after their buttons are built; the children move with
		// them.
		foreach (var dialog in new[] { s.pDialog, s.lDialog, s.eDialog }) dialog.transform.localPosition = new Vector3(0, 0, -5);
		return s;
	}

	/// <summary>Pictures named "right" (button 0) and "wrong0".. under a piece, in a row.</summary>
	static Collider2D[] Choices(GameObject piece, int count)
	{
		var buttons = new Collider2D[count];
		// Picture i is placed at x = ((2i + 1) % count) * 3 - 4.5. For count 3 that gives right at
		// -1.5, wrong0 at -4.5 and wrong1 at 1.5, so the correct answer is always buttons[0] but
		// never the leftmost.
		for (int i = 0; i < count; i++) buttons[i] = Pic(i == 0 ? "right" : "wrong" + (i - 1), piece, (i * 2 + 1) % count * 3 - 4.5f, -2, 2).collider2D;
		return buttons;
	}

	static void TimeBar(GameObject piece, out GameObject timeBack, out GameObject timeScale)
	{
		// Both bars sit at (0, 4) under the piece, inactive and without colliders.
		timeBack = Pic("timeBack", piece, 0, 4, 0, false);
		timeScale = Pic("timeScale", piece, 0, 4, 0, false);
	}

	static void Game0()
	{
		var s = NewStage();
		var c = Add<game0_control>(s.control);
		c.small = new GameObject[2];
		for (int n = 0; n < 2; n++)
		{
			var piece = c.small[n] = Obj("piece" + n, null, 0, 0, 0, false);
			// Each piece has its own AudioSource, separate from the control object's.
			Add<AudioSource>(piece);
			var p = Add<game0_small>(piece);
			p.control = s.control;
			p.picture = Pic("picture", piece);
			p.background = Pic("background", piece);
			p.countdown = Label("countdown", piece, 0, 4.5f);
			TimeBar(piece, out p.timeBack, out p.timeScale);
			p.quizGroup = Obj("quizGroup", piece, 0, 0, 0, false);
			p.questionUI = new UILabel[5];
			p.questionUI[0] = Label("question", p.quizGroup, 0, 2);
			p.button = new Collider2D[4];
			for (int i = 0; i < 4; i++)
			{
				// Option i sits at x = 3i - 4.5 (-4.5, -1.5, 1.5, 4.5) and y -2. The 2 by 1 box
				// goes on the label's own object, so `tap option2` hits that label.
				p.questionUI[i + 1] = Label("option" + i, p.quizGroup, i * 3 - 4.5f, -2);
				p.button[i] = Box(p.questionUI[i + 1].gameObject, 2, 1);
			}
			p.STRquestion = new[] { "Question 1 about picture " + n + "?", "Question 2 about picture " + n + "?", "Question 3 about picture " + n + "?" };
			// For each question, this gives the index of the option that reads "right". Question 0
			// uses n, so option0 for piece0 and option1 for piece1. Questions 1 and 2 use options
			// 2 and 3.
			p.arrCorrect = new[] { n, 2, 3 };
			var options = new[] { new string[3], new string[3], new string[3], new string[3] };
			for (int q = 0; q < 3; q++)
				for (int i = 0; i < 4; i++) options[i][q] = i == p.arrCorrect[q] ? "right" : "wrong" + i;
			p.STRo0 = options[0]; p.STRo1 = options[1]; p.STRo2 = options[2]; p.STRo3 = options[3];
		}
		Wire(c, s);
	}

	static void Game1()
	{
		var s = NewStage();
		var c = Add<game1_control>(s.control);
		// There are three slots. The loop fills slots 0 and 1 with tap-by-order pieces, and slot 2
		// is filled after it.
		c.small = new GameObject[3];
		for (int n = 0; n < 2; n++)
		{
			var t = Add<game1_tapbyorder>(c.small[n] = Obj("order" + n, null, 0, 0, 0, false));
			t.control = s.control;
			t.button = new Collider2D[3];
			// The buttons sit at x -3, 0 and 3, at y -2.
			for (int i = 0; i < 3; i++) t.button[i] = Pic("button" + i, c.small[n], i * 3 - 3, -2, 2).collider2D;
			// Piece0 wants all three buttons in the order 2, 0, 1. Piece1's order has only 1 and
			// 2, so its button0 is not part of it.
			t.taporder = n == 0 ? new[] { 2, 0, 1 } : new[] { 1, 2 };
			t.order = n == 0 ? "tap button2, button0, button1" : "tap button1, then button2";
			t.delayComplete = 1;
			t.dps = Label("order", c.small[n], 0, 3);
			t.odBack = Pic("odBack", c.small[n], 0, 3, 0, false);
		}
		var one = Add<game1_tap_onecorrect>(c.small[2] = Obj("onecorrect", null, 0, 0, 0, false));
		one.control = s.control;
		one.button = Choices(c.small[2], 3);
		one.order = "tap the right one";
		one.dps = Label("order", c.small[2], 0, 3);
		one.odBack = Pic("odBack", c.small[2], 0, 3, 0, false);
		Wire(c, s);
	}

	static void Game3()
	{
		var s = NewStage();
		var c = Add<game3_control>(s.control);
		c.small = new GameObject[3];
		for (int n = 0; n < 3; n++)
		{
			var piece = c.small[n] = Obj("piece" + n, null, 0, 0, 0, false);
			Add<AudioSource>(piece);
			var p = Add<game3_small>(piece);
			p.control = s.control;
			p.button = Choices(piece, 3);
			// gr holds the buttons' own objects, in the same order as button.
			p.gr = System.Array.ConvertAll(p.button, b => b.gameObject);
			p.picked = Blank("picked");
		}
		Wire(c, s);
	}

	static void Game5()
	{
		var s = NewStage();
		var c = Add<game5_control>(s.control);
		c.small = new GameObject[3];
		for (int n = 0; n < 3; n++)
		{
			var p = Add<game5_small>(c.small[n] = Obj("piece" + n, null, 0, 0, 0, false));
			p.control = s.control;
			p.button = Choices(c.small[n], 3);
			p.countdown = Label("countdown", c.small[n], 0, 4.5f);
			TimeBar(c.small[n], out p.timeBack, out p.timeScale);
		}
		Wire(c, s);
	}

	/// <summary>Each piece: word slots "<piece>/word<x>/w<x>", letter tiles "<piece>/input<x>/i<x>", a clear button two levels down.</summary>
	static void Game11()
	{
		var s = NewStage();
		var c = Add<game11_control>(s.control);
		Add<UICamera>(Obj("uiCamera"));
		// Each piece has five letter tiles for a four-letter word. The loop below runs over the
		// tiles and makes word slots only for x below the word's length.
		var words = new[] { "WOLF", "XOXO" };
		var letters = new[] { new[] { "F", "L", "O", "E", "W" }, new[] { "O", "X", "A", "X", "O" } };
		c.small = new GameObject[2];
		for (int n = 0; n < 2; n++)
		{
			var piece = c.small[n] = Obj("piece" + n, null, 0, 0, 0, false);
			Add<AudioSource>(piece);
			var p = Add<game11_small>(piece);
			p.theCorrect = words[n];
			p.inputCharacter = letters[n];
			p.sound = Clips("letter", 2);
			p.control = s.control;
			// The info label gets its text first and is then deactivated.
			p.info = Label("info", piece, 0, 4, "spell the song").gameObject;
			p.info.SetActive(false);
			for (int x = 0; x < p.inputCharacter.Length; x++)
			{
				// Slots and tiles sit at x = 1.5x - 3, from -3 to 3. The tile's box and
				// game11_inout go on the inner label object, and each tile points back at its
				// piece.
				if (x < words[n].Length) Label("w" + x, Obj("word" + x, piece, x * 1.5f - 3, 2));
				var tile = Label("i" + x, Obj("input" + x, piece, x * 1.5f - 3, -1));
				Box(tile.gameObject);
				Add<game11_inout>(tile.gameObject).control = piece;
			}
			// The inner clear object sits at clearGroup's origin, which is (0, -3) in the piece.
			// Its box makes it tappable.
			var clear = Obj("clear", Obj("clearGroup", piece, 0, -3));
			Box(clear);
			Add<game11_clear>(clear);
		}
		Wire(c, s);
	}

	/// <summary>The fields every stage control has, set like the Inspector would.</summary>
	static void Wire(object control, Stage s)
	{
		// Sets each field by name through reflection. GetField returns null for a name that is not
		// a public field, and SetValue then throws, so every control passed here needs public
		// fields with these four names that accept a GameObject.
		foreach (var (field, value) in new[] { ("pDialog", s.pDialog), ("lDialog", s.lDialog), ("eDialog", s.eDialog), ("adMobInter", s.adMobInter) })
			control.GetType().GetField(field).SetValue(control, value);
	}
}
