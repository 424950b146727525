// Host scenes of the rhythm game: FeelBeat (the song list, ftb_home, and the download dialog,
// ftb_download), built from UnityEngine.UI objects with blank images.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Makes the object at its parent's origin, hidden when active is false, and adds onClick as
	/// the Button's listener. The host's tap command finds the object by name and passes the
	/// Button's onClick along with the press, so these handlers need no collider.
	/// </summary>
	static GameObject UIButton(string name, GameObject parent, Action onClick, bool active = true)
	{
		var go = Obj(name, parent, 0, 0, 0, active);
		Add<Button>(go).onClick.AddListener(onClick);
		return go;
	}

	/// <summary>
	/// The Text goes on a new child object with the given name, so the show command lists it as
	/// "text &lt;name&gt;: ...".
	/// </summary>
	static Text UIText(string name, GameObject parent, string text = "")
	{
		var t = Add<Text>(Obj(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>
	/// Unlike UIText, the Image goes on the given object itself. A null sprite is allowed, and show
	/// then adds no [sprite] suffix for that object.
	/// </summary>
	static Image UIImage(GameObject go, Sprite sprite)
	{
		var image = Add<Image>(go);
		image.sprite = sprite;
		return image;
	}

	/// <summary>
	/// Each call makes a new "ads" object. FtbPlay makes one and shares it between its pause and
	/// end dialogs.
	/// </summary>
	static AdCoMo Ads() { return Add<AdCoMo>(Obj("ads")); }

	static void FeelBeat()
	{
		// The loading and dialog objects start inactive, so the download component added to the
		// dialog object below also starts on an inactive object.
		var home = Add<ftb_home>(Obj("home"));
		home.loading = Obj("loading", null, 0, 0, 0, false);
		home.dialogManager = Obj("dialog", null, 0, 0, 0, false);
		// Item i sits at y = 2 - 1.5i, so item0 is at y 2 and item1 at y 0.5.
		home.lisItems = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			var item = Obj("item" + i, null, 0, 2 - i * 1.5f);
			var row = Add<ftb_listitem>(item);
			// The row's own Button calls chooseThis, so `tap item0` selects the first row.
			Add<Button>(item).onClick.AddListener(row.chooseThis);
			row.txt = UIText("name" + i, item);
			// Index 0 and 1 of each array are blank sprites named for the two states. Show prints
			// the sprite name in brackets when it differs from the object's name, so it tells
			// which state a row image holds.
			row.lBack = new[] { Blank("not downloaded"), Blank("downloaded") };
			row.lAction = new[] { Blank("download"), Blank("play") };
			// btBack is an Image on the row object itself, and btAction is an Image on a child
			// named action<i>. Both start with no sprite.
			row.btBack = UIImage(item, null);
			row.btAction = UIImage(Obj("action" + i, item), null);
			home.lisItems[i] = item;
		}

		var d = Add<ftb_download>(home.dialogManager);
		d.mainControl = home;
		d._AMA = Ads();
		// The confirm, downloading and error panels are all inactive children of the dialog
		// object, each with its own buttons. The error panel's close reuses cancelOnAsk.
		d.gConfirm = Obj("confirm", home.dialogManager, 0, 0, 0, false);
		d.ask = UIText("ask", d.gConfirm);
		UIButton("download", d.gConfirm, d.confirmDownload);
		UIButton("cancel", d.gConfirm, d.cancelOnAsk);
		d.gDownloading = Obj("downloading", home.dialogManager, 0, 0, 0, false);
		// The bar background is 200 by 20, and the front bar starts 0 wide at the same height.
		d.scaleBack = Add<RectTransform>(Obj("barBack", d.gDownloading));
		d.scaleBack.sizeDelta = new Vector2(200, 20);
		d.scaleFront = Add<RectTransform>(Obj("barFront", d.gDownloading));
		d.scaleFront.sizeDelta = new Vector2(0, 20);
		UIButton("stop", d.gDownloading, d.cancelOnDownloading);
		d.gError = Obj("error", home.dialogManager, 0, 0, 0, false);
		d.errText = UIText("errorText", d.gError);
		UIButton("close", d.gError, d.cancelOnAsk);
	}
}

public static partial class Scenes
{
	/// <summary>ftb_play: four pads at padZ, the chart moving toward them at 10 units a second.</summary>
	static void FtbPlay()
	{
		// Preload, play, title, randomizeArray and the AudioSource all share the one "game"
		// object. The AudioSource does not play on awake.
		var game = Obj("game");
		var preload = Add<gamePreload>(game);
		var play = Add<playControl>(game);
		var title = Add<ftb_songName>(game);
		preload.rdma = Add<randomizeArray>(game);
		Add<AudioSource>(game).playOnAwake = false;
		preload.timeToReachOrb = 2;
		preload.firstOrbPosi = 16;
		preload.padZ = -4;
		preload.delayToStart = 2;

		// One pregame object is assigned to both preload and play; oGroup below is shared the same
		// way.
		play.pregame = preload.pregame = Obj("pregame");
		// The start button starts inactive and calls play.onFighting when tapped.
		preload.btnStart = UIButton("btnStart", preload.pregame, play.onFighting, false);
		play.playlayout = Obj("playlayout");
		play._gameUI = Obj("gameUI");
		play.txtScore = UIText("score", play._gameUI);
		play.txtDura = UIText("timeLeft", play._gameUI);
		title.UIName = Obj("UIName", null, 0, 0, 0, false);
		title.txtName = UIText("songName", title.UIName);
		play.oGroup = preload.oGroup = Obj("oGroup");
		play.pGroup = Obj("pGroup");

		preload.orbs = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Pad i sits at x = 2i - 3, so at -3, -1, 1 and 3. Pic places it at z 0, so the next
			// line moves it to padZ (-4) while keeping x and y. Pic's 1.5 square 2D box stays, and
			// a 3D trigger box is added beside it.
			var pad = Pic("pad" + i, play.pGroup, i * 2 - 3, -3, 1.5f);
			pad.transform.localPosition = new Vector3(i * 2 - 3, -3, preload.padZ);
			Add<BoxCollider>(pad).isTrigger = true;
			var tap = Add<padTap>(pad);
			tap.pare = play.pGroup;
			tap.gControl = play;
			// padTap gets an empty trails array. padDetect on the same pad points at this pad's
			// padTap.
			tap.trails = new GameObject[0];
			tap.tapEff = Effect("tapEffect");
			var detect = Add<padDetect>(pad);
			detect.pControl = tap;
			detect.gControl = play;
			detect.holdSuccess = Effect("holdEffect");
			// Orb i uses the same x as pad i, so there is one orb prefab per lane, each tagged
			// theOrb.
			preload.orbs[i] = Note("orb", "theOrb", i * 2 - 3, 1);
		}
		// The holdOrb component is added to the object that Note returns from Engine.Prefab.
		Add<holdOrb>(preload.prfHoldOrb = Note("holdOrb", "holdOrb", 0, 1));
		preload.prfHoldTrail = Note("holdTrail", "holdTrail", 0, 0.25f);

		var ads = Ads();
		var pause = Add<_PauseFTB>(play._dialogPause = Obj("dialogPause", null, 0, 0, 0, false));
		pause._ACM = ads;
		pause.pControl = play;
		UIButton("resume", play._dialogPause, pause.clickResume);
		UIButton("retry", play._dialogPause, pause.clickRetry);
		UIButton("quit", play._dialogPause, pause.clickQuit);
		var end = Add<_EndFTB>(play._dialogEnd = Obj("dialogEnd", null, 0, 0, 0, false));
		end._AMA = ads;
		end.star = new Image[3];
		// The stars are at alpha 0.3, which show reports as " (dim)" because it flags any alpha
		// below 1.
		for (int i = 0; i < 3; i++) (end.star[i] = UIImage(Obj("star" + i, play._dialogEnd), Blank("star"))).color = new Color(1, 1, 1, 0.3f);
		end.inform = UIText("inform", play._dialogEnd);
		UIButton("retry", play._dialogEnd, end.clickRetry);
		UIButton("quit", play._dialogEnd, end.clickQuit);
		UIButton("facebook", play._dialogEnd, end.onFacebook);
	}

	/// <summary>A note prefab: a mesh with a 3D box, its depth the z scale.</summary>
	static GameObject Note(string name, string tag, float x, float depth)
	{
		// The note gets a MeshRenderer and a 3D BoxCollider. Show lists neither under tap or see,
		// because it checks only 2D colliders, Buttons, SpriteRenderers and Images.
		var note = Obj(name, null, x, -3);
		note.tag = tag;
		note.transform.localScale = new Vector3(1, 1, depth);
		Add<MeshRenderer>(note);
		Add<BoxCollider>(note);
		return Engine.Prefab(note);
	}

	/// <summary>
	/// Effects have only a MeshRenderer, so show does not list them either.
	/// </summary>
	static GameObject Effect(string name)
	{
		var effect = Obj(name);
		Add<MeshRenderer>(effect);
		return Engine.Prefab(effect);
	}
}
