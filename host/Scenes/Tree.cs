// Host scene of the stage game12 (Tree of Life): game12_theControl with its pause and lose
// dialogs, a plain win panel and one round of each kind in roundGames; the tree is round 13, where
// limitTime holds 0. Sprites are blank and named for what the art would show.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// There are twelve names, and Posi turns each into a blank sprite with that name, in this
	/// order.
	/// </summary>
	static readonly string[] members = { "Kris", "Se Hun", "Tao", "Kai", "Chen", "D.O", "Lay", "Chan Yeol", "Lu Han", "Baek Hyun", "Xiu Min", "Su Ho" };

	static void Game12()
	{
		// Game12 does not use NewStage. Its control holds its own pause and lose dialogs, a win
		// panel and an ad object, all set directly below.
		var control = Obj("control");
		var c = Add<game12_theControl>(control);
		Add<AudioSource>(control);
		c.sounds = Clips("round", 2);
		c.scaleTime = Pic("scaleTime", null, 0, 4.5f);
		c.tCount = Label("tCount", null, 5, 4.5f, "time").gameObject;
		// The win panel is an inactive Pic with no dialog component or buttons.
		c.eDialog = Pic("eDialog", null, 0, 0, 0, false);
		// The ad object is held in admobFullscreen and also handed to the pause dialog.
		Add<adMobInter>(c.admobFullscreen = Obj("adMobInter"));
		var loading = Loading();

		var pause = Add<pauseDialog>(c.pDialog = Pic("pauseDialog", null, 0, 0, 0, false));
		// The pause buttons are ordered home, retry, resume at x -3, 0 and 3, y -3.5. The lose
		// dialog gets only home and retry.
		pause.buttons = new[] { Pic("home", c.pDialog, -3, -3.5f, 1.5f).collider2D, Pic("retry", c.pDialog, 0, -3.5f, 1.5f).collider2D, Pic("resume", c.pDialog, 3, -3.5f, 1.5f).collider2D };
		pause.theControl = control;
		pause.loading = loading;
		pause.admobFullscreen = c.admobFullscreen;
		var lose = Add<loseDialog>(c.lDialog = Pic("loseDialog", null, 0, 0, 0, false));
		lose.buttons = new[] { Pic("home", c.lDialog, -3, -3.5f, 1.5f).collider2D, Pic("retry", c.lDialog, 0, -3.5f, 1.5f).collider2D };
		lose.loading = loading;
		foreach (var dialog in new[] { c.pDialog, c.lDialog }) dialog.transform.localPosition = new Vector3(0, 0, -5);

		// There are fourteen rounds, indexed 0 to 13, each an inactive root object. AppearOrder
		// appears twice: level 0 at index 0 and level 2 at index 12.
		c.roundGames = new[] { AppearOrder(control, 0), ColorMost(control), Math1(control), Numbers<game12_numorder>(control), Numbers<game12_numrever>(control),
			FindCard(control), Posi(control), WrongLogo(control), Math2(control), OrderTap(control), Gravity(control), Compound(control), AppearOrder(control, 2), TreeRound(control) };
	}

	static GameObject Round(string name) { return Obj(name, null, 0, 0, 0, false); }

	static GameObject AppearOrder(GameObject control, int level)
	{
		var round = Round("appearorder");
		Add<randomizeArray>(round);
		var r = Add<appearorder>(round);
		r.diffLevel = level;
		r.theControl = control;
		r.pst = new Transform[6];
		// Place i sits at x = (i % 3) * 3 - 3, with y 1.5 for the first row and -1.5 for the
		// second, so place4 is at (0, -1.5).
		for (int i = 0; i < 6; i++) r.pst[i] = Obj("place" + i, round, i % 3 * 3 - 3, i < 3 ? 1.5f : -1.5f).transform;
		// The icon is built at the scene root with a 1.5 box, then passed to Engine.Prefab.
		r.prf = Engine.Prefab(Pic("icon", null, 0, 0, 1.5f));
		r.chibi = Blanks("chibi", 5);
		r.order = Label("order", round, 0, 3.5f, "tap them in the order they appeared").gameObject;
		r.order.SetActive(false);
		return round;
	}

	static GameObject ColorMost(GameObject control)
	{
		var round = Round("colormost");
		Add<randomizeArray>(round);
		var r = Add<colormost>(round);
		r.theControl = control;
		r.imag = new[] { Blank("red"), Blank("green"), Blank("blue"), Blank("yellow") };
		r.color = new GameObject[9];
		// Tile i sits at x = (i % 3) * 2 - 2 and y = 2 - (i / 3) * 2 with a 1.8 box, so tile5 is
		// at (2, 0). Each tile's colorpiece points back at the round.
		for (int i = 0; i < 9; i++) Add<colorpiece>(r.color[i] = Pic("tile" + i, round, i % 3 * 2 - 2, 2 - i / 3 * 2, 1.8f)).clm = round;
		return round;
	}

	static GameObject Math1(GameObject control)
	{
		var round = Round("math1");
		var r = Add<game12_math1>(round);
		r.theControl = control;
		r.math = Add<TextMesh>(Obj("math", round, 0, 2));
		var ops = new[] { "plus", "minus", "times", "divide" };
		r.buttons = new BoxCollider2D[4];
		// The operator buttons sit at x = 2.5i - 3.75, from -3.75 to 3.75. The cast holds because
		// Pic's collider comes from Box, which adds a BoxCollider2D.
		for (int i = 0; i < 4; i++) r.buttons[i] = (BoxCollider2D)Pic(ops[i], round, i * 2.5f - 3.75f, -1, 2).collider2D;
		return round;
	}

	/// <summary>numorder or numrever: nine places and a number prefab with a collider.</summary>
	static GameObject Numbers<T>(GameObject control) where T : MonoBehaviour, new()
	{
		// The round takes the type's name, so the two rounds are named game12_numorder and
		// game12_numrever.
		var round = Round(typeof(T).Name);
		Add<randomizeArray>(round);
		var r = Add<T>(round);
		var places = new Transform[9];
		// The places form a 3 by 3 grid, with x = (i % 3) * 3 - 3 and y = 2.5 - (i / 3) * 2.5.
		for (int i = 0; i < 9; i++) places[i] = Obj("place" + i, round, i % 3 * 3 - 3, 2.5f - i / 3 * 2.5f).transform;
		var number = Obj("number");
		Add<TextMesh>(number);
		Box(number, 1.5f, 1.5f);
		// T is known only as a MonoBehaviour, so the fields are set by reflection. Both types need
		// public fields named pst, prf and theControl of matching types, or GetField returns null
		// and SetValue throws.
		foreach (var (field, value) in new (string, object)[] { ("pst", places), ("prf", Engine.Prefab(number)), ("theControl", control) })
			typeof(T).GetField(field).SetValue(r, value);
		return round;
	}

	static GameObject FindCard(GameObject control)
	{
		var round = Round("findcard");
		Add<randomizeArray>(round);
		Add<AudioSource>(round);
		var r = Add<findcard>(round);
		r.theControl = control;
		// The target picture at (0, 3) has no collider.
		r.target = Pic("target", round, 0, 3);
		r.order = Add<TextMesh>(Obj("order", round, 3, 3)).gameObject;
		r.img = new Sprite[6];
		r.cards = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			r.img[i] = Blank("img" + i);
			// Cards sit at x = (i % 3) * 2.5 - 2.5, with y 0.5 for the top row and -2 for the
			// bottom, each with a 2 by 2 box.
			r.cards[i] = Pic("card" + i, round, i % 3 * 2.5f - 2.5f, i < 3 ? 0.5f : -2, 2);
		}
		r.sounds = Clips("card", 3);
		return round;
	}

	static GameObject Posi(GameObject control)
	{
		var round = Round("posi");
		Add<randomizeArray>(round);
		var r = Add<game12_posi>(round);
		r.control = control;
		r.portrait = System.Array.ConvertAll(members, Blank);
		r.qMark = Blank("?");
		r.question = Add<TextMesh>(Obj("question", round, 0, 3.5f));
		r.mems = new GameObject[4];
		// The four member pictures start inactive.
		for (int i = 0; i < 4; i++) r.mems[i] = Pic("mem" + i, round, i * 2.5f - 3.75f, 0, 2, false);
		return round;
	}

	static GameObject WrongLogo(GameObject control)
	{
		var round = Round("wronglogo");
		var r = Add<game12_wronglogo>(round);
		r.theControl = control;
		r.logo = new Sprite[8];
		// Logos 0 to 3 are named logo<i>, and 4 to 7 are named "wrong logo<i>".
		for (int i = 0; i < 8; i++) r.logo[i] = Blank(i < 4 ? "logo" + i : "wrong logo" + i);
		r.signs = new GameObject[4];
		// Each sign's renderer is switched to logo i, so show lists sign0 [logo0] until the round
		// changes it.
		for (int i = 0; i < 4; i++) (r.signs[i] = Pic("sign" + i, round, i * 2.5f - 3.75f, 0, 2)).GetComponent<SpriteRenderer>().sprite = r.logo[i];
		return round;
	}

	/// <summary>
	/// Makes four TextMesh answers in a row at x -3.75 to 3.75 under the given object, each with a
	/// 2.2 by 1 box.
	/// </summary>
	static TextMesh[] Answers(GameObject round, string name, float y)
	{
		var answers = new TextMesh[4];
		for (int i = 0; i < 4; i++)
		{
			answers[i] = Add<TextMesh>(Obj(name + i, round, i * 2.5f - 3.75f, y));
			Box(answers[i].gameObject, 2.2f, 1);
		}
		return answers;
	}

	static GameObject Math2(GameObject control)
	{
		var round = Round("math2");
		var r = Add<math2>(round);
		r.theControl = control;
		r.txt = Add<TextMesh>(Obj("sum", round, 0, 2));
		r.options = Answers(round, "answer", -1);
		return round;
	}

	static GameObject OrderTap(GameObject control)
	{
		var round = Round("ordertap");
		var r = Add<ordertap>(round);
		r.theControl = control;
		r.buttons = new Collider2D[4];
		// Step i sits at x = ((5i + 2) % 4) * 2.5 - 3.75, giving 1.25, 3.75, -3.75 and -1.25. Read
		// left to right, that is step2, step3, step0, step1, so the array order does not match the
		// screen order.
		for (int i = 0; i < 4; i++) r.buttons[i] = Pic("step" + i, round, (i * 5 + 2) % 4 * 2.5f - 3.75f, 0, 2).collider2D;
		return round;
	}

	static GameObject Gravity(GameObject control)
	{
		var round = Round("gravity");
		var r = Add<gravity>(round);
		r.theControl = control;
		// Choices puts "right", which is button 0, in the middle.
		r.button = Choices(round, 3);
		return round;
	}

	/// <summary>A smallControl round holding a yes/no question, a song and a logic question.</summary>
	static GameObject Compound(GameObject control)
	{
		var round = Round("compound");
		// Each of the three sub-games below points its smallControl at this round. gameInThis
		// lists them in the order yn, song, iq.
		var small = Add<smallControl>(round);
		small.bigControl = control;
		var yn = Add<game12_yn>(Obj("yn", round, -4, 2));
		yn.lineLength = 30;
		yn.txt = Add<TextMesh>(Obj("ynQuestion", yn.gameObject, 0, 1));
		yn.choice = new[] { (BoxCollider2D)Pic("yes", yn.gameObject, -1, 0, 1.5f).collider2D, (BoxCollider2D)Pic("no", yn.gameObject, 1, 0, 1.5f).collider2D };
		yn.cover = Pic("ynCover", yn.gameObject, 0, 0, 0, false);
		yn.smallControl = round;

		var songRound = Obj("song", round, 0, -0.5f);
		Add<randomizeArray>(songRound);
		Add<AudioSource>(songRound);
		var song = Add<game12_song>(songRound);
		// The song titles are the same ones game7 and game10 use, in the same order.
		song.songs = Songs();
		song.options = Answers(songRound, "title", 0);
		song.correctCover = Pic("songCover", songRound, 0, 0, 0, false);
		song.smallControl = round;

		var iq = Add<iqtext>(Obj("iq", round, 0, -3));
		iq.lineLength = 30;
		iq.txt = Add<TextMesh>(Obj("iqQuestion", iq.gameObject, 0, 1));
		// The iq answers sit in a row at the iq object's own y.
		iq.choice = Answers(iq.gameObject, "iq", 0);
		iq.cover = Pic("iqCover", iq.gameObject, 0, 0, 0, false);
		iq.smallControl = round;
		small.gameInThis = new[] { yn.gameObject, songRound, iq.gameObject };
		return round;
	}

	/// <summary>The tree: a tap bar above drops a jelly, which the tree (a trigger) catches or the deadline below takes.</summary>
	static GameObject TreeRound(GameObject control)
	{
		var round = Round("tree");
		Add<AudioSource>(round);
		var t = Add<tree_control>(round);
		t.theControl = control;
		t.sounds = Clips("tree", 2);
		t.heart = new[] { Pic("heart0", round, 3, 4), Pic("heart1", round, 4, 4), Pic("heart2", round, 5, 4) };
		// The jelly is built at the scene root with a 0.5 box and a Rigidbody2D, then made the tap
		// bar's prefab.
		var jelly = Pic("jelly", null, 0, 0, 0.5f);
		Add<Rigidbody2D>(jelly);
		// The tap bar is inactive and has no size in Pic, so its 10 by 1 box is added separately.
		t.tapbar = Pic("tapbar", round, 0, 3, 0, false);
		Box(t.tapbar, 10, 1);
		var bar = Add<tree_tapbar>(t.tapbar);
		bar.jw = Engine.Prefab(jelly);
		bar.treeControl = round;
		t.theTree = Pic("theTree", round, 0, -1);
		// The tree is a 2 by 2 trigger at (0, -1), with its own AudioSource whose clip is named
		// "tree".
		Box(t.theTree, 2, 2).isTrigger = true;
		Add<AudioSource>(t.theTree).clip = AudioClip.Create("tree", 1);
		Add<tree_thetree>(t.theTree).treeControl = round;
		t.dline = Obj("deadline", round, 0, -4);
		// The deadline is a 12 by 1 trigger at y -4 with no sprite, so show lists it under tap but
		// not with a picture.
		Box(t.dline, 12, 1).isTrigger = true;
		Add<tree_deadline>(t.dline).treeControl = round;
		t.structure = Pic("structure", round, 0, -2);
		t.resu = Pic("resu", round, 0, 1, 0, false);
		// resu starts inactive with a deadTime of 4, and the firework prefab gets a deadTime of 2.
		Add<DeadTime2>(t.resu).deadTime = 4;
		var firework = Pic("firework", null);
		Add<DeadTime>(firework).deadTime = 2;
		t.firework = Engine.Prefab(firework);
		return round;
	}
}
