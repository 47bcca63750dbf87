// The start: it does the engine's part. It makes the loader scene and the game scene in code, wired
// as the scripts expect, runs frames of 1/30 s and plays the commands typed on standard input.
// Positions on screen are pixels of the 854x480 screen from its top-left corner.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
	static void Main()
	{
		// The saved-data file is named before the first scene is built, so scripts that read
		// PlayerPrefs in their Start already see its values; with PLAYERPREFS unset, game.prefs in
		// the working directory is used.
		PlayerPrefs.file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "game.prefs";
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// Both builders are registered first, because LoadLevel looks the index up among the
	/// registered scenes; scene 0 is built at once, before any frame has run.
	/// </summary>
	public static void Start()
	{
		Engine.Register(0, Loader);
		Engine.Register(1, Game);
		Engine.LoadLevel(0);
	}

	public static void Command(string line)
	{
		// Only the first space splits, so the rest keeps its own spaces ("type hello world" gives
		// the text "hello world"); an empty line or an unknown word prints the list of commands.
		var words = line.Trim().Split(' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			// A click takes two frames: the first carries the press, when GetMouseButtonDown is
			// true, and the second carries the release, so a script checking the held button sees
			// it end.
			case "click": Press(rest); Engine.Frame(); Input.Release(); Engine.Frame(); break;
			case "press": Press(rest); Engine.Frame(); break;
			case "release": Input.Release(); Engine.Frame(); break;
			// The two characters backslash and b become a backspace, which the text field deletes
			// with; inputString lasts only this frame, since Frame clears it at its end.
			case "type": Input.inputString = rest.Replace("\\b", "\b"); Engine.Frame(); break;
			// Seconds become a whole number of 1/30 s frames: "wait 2" runs 60 frames and "wait
			// 0.1" runs 3; a value that rounds to zero or below runs none.
			case "wait": for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.frameTime); i > 0; i--) Engine.Frame(); break;
			case "show": Show(); break;
			default: Engine.Log.WriteLine("commands: click X Y, press X Y, release, type TEXT (\\b deletes), wait SECONDS, show"); break;
		}
	}

	/// <summary>
	/// Coordinates are typed from the top-left, as show prints them, but Input.mousePosition counts
	/// y from the bottom, so y is flipped: "click 100 400" on the 480-high screen presses at
	/// 100,80.
	/// </summary>
	static void Press(string xy)
	{
		var p = xy.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		Input.Press(p[0], Screen.height - p[1]);
	}

	// What a player would see: the GUI drawn in the last frame, then each object drawn on screen.
	static void Show()
	{
		// GUI.drawn holds what the OnGUI passes of the last frame drew, with each rect already in
		// screen pixels and the name of the script that drew it.
		foreach (var (kind, text, r, by) in GUI.drawn)
			Engine.Log.WriteLine($"{kind} \"{text}\" by {by} at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0}");
		var cam = Camera.main;
		// With no active object tagged MainCamera, only the GUI is listed.
		foreach (var g in cam ? Engine.Objects : new GameObject[0])
		{
			var mesh = g.GetComponent<TextMesh>();
			// An object with a Renderer is listed only while that renderer is enabled; one without
			// a Renderer is listed only if it has a TextMesh.
			if (g.renderer ? !g.renderer.enabled : mesh == null) continue;
			// With the camera at (0,0,-10) and orthographicSize 5, a pixel is 10/480 world units,
			// so world (0, 2.5) gives 427,360, which the flip below prints as 427,120.
			var p = cam.WorldToScreenPoint(g.transform.position);
			Engine.Log.WriteLine($"{g.name} [{g.tag}] at {p.x:0},{Screen.height - p.y:0}" + (mesh != null ? $" \"{mesh.text}\"" : ""));
		}
	}

	static void Loader() => new GameObject("loadScene").AddComponent<loadScene>();

	/// <summary>
	/// The position given is the world position, set after parenting; visible adds a Renderer, so
	/// show lists the object while that renderer is enabled.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool visible = false)
	{
		var g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.position = new Vector3(x, y, z);
		if (visible) g.AddComponent<Renderer>();
		return g;
	}

	// Adds a component, wires it, and gives its empty texture fields blank textures named after them.
	static T Add<T>(this GameObject g, Action<T> wire = null) where T : Component
	{
		var c = g.AddComponent<T>();
		// Only public fields that are still null after AddComponent are filled, so values the
		// component sets for itself stay; a texture-array field named frames would get frames1,
		// frames2 and frames3.
		foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
			if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
			else if (f.FieldType == typeof(Texture2D[])) f.SetValue(c, new[] { 1, 2, 3 }.Select(i => new Texture2D(1, 1) { name = f.Name + i }).ToArray());
		// Wiring runs after the blank textures, so it can replace any of them.
		wire?.Invoke(c);
		return c;
	}

	/// <summary>
	/// A cube collider with edges of the given size around the object's position; a trigger one
	/// takes part in the engine's OnTriggerEnter overlap check.
	/// </summary>
	static Collider Box(this GameObject g, float size, bool trigger = false) =>
		g.Add<Collider>(c => { c.size = new Vector3(size, size, size); c.isTrigger = trigger; });

	static GameObject Text(this GameObject g, string text)
	{
		g.Add<TextMesh>(t => t.text = text);
		return g;
	}

	static Rect R(float x, float y, float w, float h) => new Rect(x, y, w, h);

	// A prefab that rises on a spawn point: its body, nearer the camera, holds what a tap meets;
	// its clip "up" sends Destroy when it goes back down.
	static GameObject Spawnable(string name, string tag, out GameObject body, params (float, string)[] events)
	{
		var root = new GameObject(name);
		body = Obj(name, root, 0, 0, -1, true);
		body.tag = tag;
		// An untagged body gets no collider, so neither taps nor triggers ever meet it.
		if (tag != "Untagged") body.Box(1);
		var anim = body.Add<Animation>(a => a.clip = "up");
		// Destroy is always appended at 3 s after any extra events: the thrower's clip sends
		// JetteBomb at 1 s and then Destroy at 3 s.
		foreach (var (time, function) in events.Append((3f, "Destroy"))) anim.AddEvent("up", time, function);
		return root;
	}

	static void Game()
	{
		var blank = new Dictionary<string, GameObject>();
		// Each effect name makes one empty object, taken out of the scene at once and returned
		// again on later asks, so every script wired with "explosion" shares the same object.
		GameObject Effect(string name) => blank.TryGetValue(name, out var e) ? e : (blank[name] = Engine.Prefab(new GameObject(name)));

		var mole = Spawnable("mole", "mole", out var body);
		body.Add<functionDestroyParentMoleBleu>(f => { f.objectToDestroy = mole; f.model3D = body; f.life = 1; f.point = 50; f.explosion = Effect("explosion"); });
		var moleDead = Spawnable("moleDead", "moleDead", out body);
		var casque = Obj("bomb", body, 0, 0.5f, -1, true);
		body.Add<functionDestroyParentMole>(f => { f.objectToDestroy = moleDead; f.bomb = casque; f.point = 150; f.explosion = Effect("explosion"); });
		var thrower = Spawnable("moleBomb", "Untagged", out body, (1f, "JetteBomb"));
		var refBomb = Obj("refBomb", body, 0, 0, -1);
		var bombJeter = Obj("bombJeter", body, 0, 0, -1, true);
		bombJeter.tag = "bombJeter";
		// The thrown bomb's collider starts disabled, so taps pass through it until it is enabled.
		bombJeter.Box(1).enabled = false;
		bombJeter.Add<Animation>();
		bombJeter.Add<bombToCamera>(b => { b.refBomb = refBomb.transform; b.explosion = Effect("explosion"); });
		body.Add<functionDestroyParent>(f => { f.objectToDestroy = thrower; f.bomb = bombJeter; f.explosion = Effect("explosion"); });
		// Each bonus body is both its bomb field and the holder of the collider, while the whole
		// root is handed over as objectToDestroy.
		GameObject Bonus(string tag)
		{
			var root = Spawnable(tag, tag, out var b);
			b.Add<functionDestroyParent>(f => { f.objectToDestroy = root; f.bomb = b; f.explosion = Effect("explosion"); });
			return root;
		}
		GameObject etoile = Bonus("etoile"), time = Bonus("time"), fruit = Bonus("fruit"), gem = Bonus("gem"), coeur = Bonus("coeur");
		var bomb = Spawnable("bomb", "bomb", out body);
		body.Add<functionDestroyParent1>(f => { f.objectToDestroy = bomb; f.bomb = body; f.explosion = Effect("explosion"); });
		// All nine roots, with their children, leave the scene only here, after every reference
		// among them has been wired; Find, tags and frames no longer see them.
		foreach (var prefab in new[] { mole, moleDead, thrower, etoile, time, fruit, gem, coeur, bomb }) Engine.Prefab(prefab);

		// The turning wheel: spawn points on a circle, those on its upper arc visible.
		var roue = Obj("roue", null, 0, -2.5f);
		roue.Add<rotateDecor>();
		roue.Add<rotateScene>(s => s.vitesse = 2);
		var hidden = Obj("group sphere", roue, 0, -2.5f);
		var visible = Obj("spawnVisible", roue, 0, -2.5f);
		for (int i = 0; i < 12; i++)
		{
			// Twelve points 30° apart on a circle of radius 3.5 around (0, -2.5); i from 1 to 5
			// (30° to 150°) forms the upper arc, so i = 3 lies at (0, 1).
			bool up = i >= 1 && i <= 5;
			var spawn = Obj(up ? "spawnOK" : "spawnMole", up ? visible : hidden, 3.5f * (float)Math.Cos(i * Math.PI / 6), -2.5f + 3.5f * (float)Math.Sin(i * Math.PI / 6));
			spawn.tag = up ? "spawnOK" : "Untagged";
			spawn.Box(0.4f);
			spawn.Add<Animation>();
		}
		var colliderGroup = Obj("colliderGroup");
		// The two triggers lie on the spawn circle at 15° and 165°, at both ends of the upper arc,
		// so a 0.4 spawn box passing either spot overlaps the 0.6 box and both sides get
		// OnTriggerEnter.
		Obj("apparition", colliderGroup, 3.38f, -1.59f).Box(0.6f, true).gameObject.Add<detectCollidrAppaition>();
		Obj("disparition", colliderGroup, -3.38f, -1.59f).Box(0.6f, true).gameObject.Add<detectCollidrDisparition>();

		var audio = Obj("audio");
		foreach (var sound in new[] { "sonBlop", "sonTap", "sonTap2", "sonEtoile", "sonJump", "takeGem", "sonLost", "MusicIntro", "MusicGame" })
			Obj(sound, audio).Add<AudioSource>();

		var gameOver = Obj("gameOver", null, 0, 0, -3, true).Text("Game Over");
		var rayon = Obj("rayon", null, 0, 0, 5, true);
		var etoileGUI = Obj("EtoileGUI", null, 6, -4, -3, true);
		etoileGUI.Add<Animation>();
		var comboText = Obj("comboText", null, 0, 3.5f, -3, true).Text("");
		var typoGroup = Obj("typo", null, 0, 1.5f, -2, true).Text("Tap the moles!");
		Obj("logo", null, 0, 4, 0, true).Add<Animation>();
		var soleil = Obj("soleil", null, -6, 3.5f, 5, true);
		soleil.Add<Animation>();
		soleil.Add<rotateSoleil>(s => s.vitesse = 10);
		Obj("brouillard", null, 0, -4, 5, true).Add<brouillardMove>(b => b.speed = 0.05f);

		var life = Obj("iconeVie", null, -8, 3.6f);
		// Three icons at x -7.8, -7.0 and -6.2, at the same height as their parent.
		var icons = new[] { 1, 2, 3 }.Select(i => Obj("life" + i, life, -8.6f + 0.8f * i, 3.6f, 0, true)).ToArray();
		foreach (var icon in icons) icon.Add<Animation>();
		life.Add<gestionLife>(l => { l.life1 = icons[0]; l.life2 = icons[1]; l.life3 = icons[2]; });

		var cursor = Obj("MousePosition", null, 0, 0, 0, true);
		var slide = Obj("slideMouseEffect", cursor, 0, 0, 0, true);
		cursor.Add<movetoMousePosition3D>(m => { m.distance = 5; m.slideMouseEffect = slide; m.touchPrefabs = Effect("touch"); });

		var score = Obj("GUIScore");
		score.Add<Animation>();
		score.Add<GUIScore>(s => { s.scoreRect = R(10, 10, 200, 30); s.levelRect = R(220, 10, 150, 30); s.timeRect = R(380, 10, 150, 30); });

		var pause = Obj("ecranPause", null, 0, 0, -4, true).Text("Pause");
		Obj("pause").Add<boutonPause>(b => { b.pauseRect = R(560, 10, 50, 50); b.ecranPause = pause; });
		Obj("ecranBuy").Add<ecranBuy>(b => { b.btBuy = R(10, 430, 40, 40); b.brRestore = R(55, 430, 40, 40); b.btVideo = R(100, 430, 40, 40); b.btClose = R(145, 430, 40, 40); });

		// The menu: tapForStart, the 3D buttons down the right side, and the screens they open.
		var menu = Obj("MENU");
		menu.Add<Animation>();
		var labelMore = Obj("labelMore");
		var rule1 = Obj("ecranRule01");
		var rule2 = Obj("ecranRule02");
		var rule3 = Obj("ecranRule03");
		var credits = Obj("ecranCredits");
		var tap = Obj("tapForStart", menu, 0, 2.5f, -2, true).Text("Tap for start");
		tap.Add<Collider>(c => c.size = new Vector3(6, 1.5f, 1));
		tap.Add<GUIStart>(g => { g.gameOver = gameOver; g.life = life; g.typoGroup = typoGroup; g.colliderGroup = colliderGroup; });
		// Buttons stack down the right side at x 7.8, 1.3 apart: row 0 sits at y 4.2 and row 6 at
		// y -3.6.
		GameObject Button3D(string name, int row)
		{
			var b = Obj(name, menu, 7.8f, 4.2f - 1.3f * row, -2, true);
			b.Box(1.1f);
			return b;
		}
		// Back is built first because the More button is wired with it.
		var back = Button3D("boutonBack", 1);
		back.Add<boutonBack>(b => b.labelMore = labelMore);
		Button3D("boutonMore", 0).Add<boutonMore>(b => { b.boutonBack = back; b.label = labelMore; });
		Button3D("boutonCredits", 2).Add<boutonCredits>(b => { b.ecranCredits = credits; b.menuMore = labelMore; });
		// The rules button gets the first rules screen in its field named ecranCredits.
		Button3D("boutonRules", 3).Add<boutonRules>(b => { b.ecranCredits = rule1; b.menuMore = labelMore; });
		Button3D("boutonFacebook", 4).Add<boutonFacebook>();
		Button3D("boutonMoreApp", 5).Add<boutonMoreApp>();
		Button3D("boutonReset", 6).Add<boutonReset>();

		labelMore.Add<Animation>();
		labelMore.Add<ongletMore>(o => { o.groupRect = R(227, 310, 400, 80); o.btBack = R(0, 0, 60, 60); o.btnext = R(340, 0, 60, 60); o.btCentral = R(150, 0, 100, 60);
			o.textRect = R(100, 60, 200, 20); o.rules = rule1; o.credits = credits; o.menuMore = labelMore; });
		Rect close = R(700, 30, 50, 50), previous = R(94, 200, 60, 60), next = R(700, 200, 60, 60), start = R(377, 380, 100, 60);
		foreach (var rule in new[] { rule1, rule2, rule3 }) rule.Add<Animation>();
		rule1.Add<ecranRule01>(r => { r.btnext = next; r.btClose = close; r.menuMore = labelMore; r.ecranRules = rule2; });
		rule2.Add<ecranRule02>(r => { r.btnext = next; r.btClose = close; r.btStart = start; r.btBack = previous; r.menuMore = labelMore; r.ecranRules = rule3; r.ecranRules02 = rule1; });
		rule3.Add<ecranRule03>(r => { r.btClose = close; r.btStart = start; r.btBack = previous; r.menuMore = labelMore; r.ecranRules02 = rule2; });
		credits.Add<ecranCredits>(c => { c.btClose = close; c.btBuy = R(200, 300, 200, 50); c.brRestore = R(454, 300, 200, 50); c.menuMore = labelMore; });
		// The five screens are built active so they can be wired, then hidden; Engine.Objects and
		// Frame skip them until they are activated again.
		foreach (var screen in new[] { labelMore, rule1, rule2, rule3, credits }) screen.SetActive(false);

		// The score screen, with its name screen and its high-score list.
		var ecranScore = Obj("EcranScore");
		var typo = Obj("EcranScoreTypo", ecranScore);
		var setName = Obj("setName", ecranScore);
		var list = Obj("EcranHighScore", ecranScore);
		// Fond and group share one full-screen rect, and boutonRestart and boutonHighScore share
		// another.
		ecranScore.Add<GUIScoreFinal>(s => { s.group = s.Fond = R(0, 0, 854, 480); s.vignetteCentre = R(377, 90, 100, 60); s.boutonMenu = R(200, 390, 100, 60);
			s.boutonRestart = s.boutonHighScore = R(305, 390, 120, 60); s.boutonLike = R(590, 390, 100, 60); s.opacityScore = s.opacityBouton = 1;
			s.plane = rayon; s.scoreText = typo; s.setName = setName; s.EcranHighScore = list; });
		ecranScore.Add<HSController>(h => h.addScoreURL = Environment.GetEnvironmentVariable("HIGHSCORES_URL") ?? "http://127.0.0.1:8080/");
		typo.Add<GUIScoreFinalTypo>(t => { t.group = R(0, 0, 854, 480); t.scoretRect = R(277, 20, 300, 30); t.bestScoretRect = R(277, 50, 300, 30); t.opacityScore = 1; });
		setName.Add<GUIScoreFinalTypo2>(t => { t.texfieldMapRect = R(277, 90, 300, 50); t.texfield = R(287, 95, 280, 40); t.btPostScore = R(377, 160, 100, 40); t.EcranHighScore = list; });
		list.Add<GUIScoreFinalTypo1>(t => { t.textResult = R(600, 120, 240, 200); t.opacityScore = 1; });
		list.SetActive(false);

		var camera = Obj("Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.Add<Camera>();
		camera.Add<Animation>();
		// GameObject.Find only sees active scene objects, so the Facebook button must already
		// exist and the menu must still be active here.
		camera.Add<TouchMole>(t => { t.particule = t.explosion = t.explosionCoeur = t.explosionEtoile = t.explosionDead = Effect("explosion");
			t.start = tap; t.gameOver = gameOver; t.Life = life; t.boutonFacebook = GameObject.Find("boutonFacebook"); t.rayon = rayon; t.menuScore = ecranScore;
			t.comboText = comboText; t.bam = new[] { Effect("Bam") }; t.typoDead = Effect("typoDead"); t.EtoileGUI = etoileGUI; });

		var generation = Obj("GenerationMole").Add<MoleGeneration>();
		var pool = new List<GameObject> { mole, mole, mole, fruit, etoile, time };
		// The pool grows level by level: level 1 has six entries, three of them mole; level 2 has
		// 8; level 3 has 10; from level 4 one more each level, thrower on even levels and bomb on
		// odd, so level 10 has 17.
		for (int level = 1; level <= 10; level++)
		{
			if (level == 2) pool.AddRange(new[] { moleDead, gem });
			if (level == 3) pool.AddRange(new[] { coeur, bomb });
			if (level >= 4) pool.Add(level % 2 == 0 ? thrower : bomb);
			// The fields objectLevel1 to objectLevel10 are set by name, and ToArray gives each
			// level its own snapshot, so later additions don't reach earlier levels.
			typeof(MoleGeneration).GetField("objectLevel" + level).SetValue(generation, pool.ToArray());
		}

		// The name screen, shown first; its OK button hides its parent and shows the menu.
		var fondRayon = Obj("fondRayon", null, 0, 0, 6, true);
		// The typeName script sits on a child of ecranName, and both stay in the scene.
		Obj("typeName", Obj("ecranName")).Add<typeName>(t => { t.ecranRect = R(0, 0, 854, 480); t.texfield = R(277, 200, 300, 40); t.btOK = R(377, 260, 100, 50);
			t.guiAlpha = 1; t.fondRayon = fondRayon; t.menu = menu; });
	}
}
