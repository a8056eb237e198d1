// Part of the stand-in for the Unity player: the scenes, built as code instead of scene files.
// Each builder makes the objects its scripts need and wires their inspector fields; art and
// sound are blank placeholders, and objects get short names a person can type.
using UnityEngine;

public static partial class Scenes
{
	public static void Register ()
	{
		// Engine.Reset clears the scene table, so Register has to run after every Reset, as Boot
		// does.
		Engine.RegisterScene("Splash", SplashScene);
		Engine.RegisterScene(Tags.mainMenu, MenuScene);
		Engine.RegisterScene(Tags.parentGate, GateScene);
		Engine.RegisterScene(Tags.more, MoreScene);
		// Each lambda captures its scene name, item type and name prefix. Three scenes share
		// VehicleScene and two share AnimatedScene.
		Engine.RegisterScene(Tags.cars, () => VehicleScene(Tags.cars, VehicleItem.VehicleType.car, "car"));
		Engine.RegisterScene(Tags.factory, () => VehicleScene(Tags.factory, VehicleItem.VehicleType.truck, "truck"));
		Engine.RegisterScene(Tags.boats, () => VehicleScene(Tags.boats, VehicleItem.VehicleType.boat, "boat"));
		Engine.RegisterScene(Tags.subs, () => AnimatedScene(Tags.subs, AnimatedItem.ItemType.sub, "sub"));
		Engine.RegisterScene(Tags.gopher, () => AnimatedScene(Tags.gopher, AnimatedItem.ItemType.gopher, "gopher"));
		Engine.RegisterScene(Tags.birdHouse, BirdScene);
		Engine.RegisterScene(Tags.penguins, PenguinScene);
	}

	static void SplashScene ()
	{
		SceneCamera("splash");
		Node("gameControl").AddComponent<GameControl>();
		// The door halves are GUI textures under this node; Listing finds them through Doors.doors
		// to report the door state.
		GameObject doorsObject = Node("doors");
		Doors doors = doorsObject.AddComponent<Doors>();
		// Each colour uses one texture for both halves. Its name, such as rainbow, is what
		// DoorState prints after the door state.
		doors.multiLeft = doors.multiRight = Picture("rainbow");
		doors.grayLeft = doors.grayRight = Picture("gray");
		doors.blueLeft = doors.blueRight = Picture("blue");
		doors.leftDoor = Gui("leftDoor", doorsObject, doors.multiLeft).gameObject;
		doors.rightDoor = Gui("rightDoor", doorsObject, doors.multiRight).gameObject;
		Sprite("splash").AddComponent<Splash>();
	}

	static void MenuScene ()
	{
		SceneCamera(Tags.mainMenu);
		MainMenu menu = Node("menu").AddComponent<MainMenu>();
		// The toggles form a column at x 5, from y 3.5 down to -2.5 in steps of 1.5.
		menu.levelToggle = MakeToggle("level", 3.5f);
		menu.additionToggle = MakeToggle("add", 2f);
		menu.subtractionToggle = MakeToggle("subtract", 0.5f);
		menu.multiplicationToggle = MakeToggle("multiply", -1f);
		menu.divisionToggle = MakeToggle("divide", -2.5f);
		// The overlays come first, so that they are set up before anything shows them.
		InfoReport buyFull = Info("buyFull", "The 60 free problems are used up. Buy the full version to play on.", MakeInfoButton("buy", true));
		InfoReport credits = Info("creditsInfo", "Credits: made by the developers of this quiz.", MakeInfoButton("rate", false));
		InfoReport expired = Info("expired", "Your 60 free problems are used up.", null);
		// The menu buttons share the bottom row at y -4.
		Button("play", 2, -4).AddComponent<PlayButtonScript>().buyfull = buyFull;
		Button("results", -3, -4).AddComponent<ResultsButton>().reportCard = Report();
		Button("credits", 4, -4).AddComponent<CreditsScript>().credits = credits;
		Button("more", 0, -4).AddComponent<MoreButton>();
		Node("checkExpired").AddComponent<CheckExpired>().expiredNotice = expired;
		Text("remaining", null, "").gameObject.AddComponent<ProblemsRemaining>();
		GameObject music = Sprite("music", null, 6, -4);
		music.AddComponent<CircleCollider2D>();
		// The crossed-out mark is a child of the music icon, so it moves with the icon.
		music.AddComponent<MusicController>().xObj = Sprite("musicX", music);
		PenguinIconCarrier[] penguins = new PenguinIconCarrier[3];
		for (int i = 0; i < penguins.Length; i++) {
			// Penguins start at x -5 at y 2, 1 and 0. Their clip calls ClipIn at once,
			// PartwayThere at 2 seconds and ClipOut at 5.5.
			GameObject penguin = Sprite("penguin" + (i + 1), null, -5, 2 - i);
			Clip(penguin, false, "startJourney", 0f, "ClipIn", 2f, "PartwayThere", 5.5f, "ClipOut");
			penguins[i] = penguin.AddComponent<PenguinIconCarrier>();
		}
		Node("penguins").AddComponent<PenguinSpawner>().penguins = penguins;
		DoorStyle(Doors.DoorStyle.rainbow);
	}

	static void GateScene ()
	{
		SceneCamera(Tags.parentGate);
		ParentGate gate = Node("gate").AddComponent<ParentGate>();
		// Only the style names are set: redButton and greenButton.
		gate.parentGateSkin = new GUISkin { customStyles = new[] { new GUIStyle { name = "redButton" }, new GUIStyle { name = "greenButton" } } };
		gate.circle1 = Gui("circle1", null, Picture("circle"));
		gate.circle2 = Gui("circle2", null, Picture("circle"));
		gate.star1 = Gui("star1", null, Picture("star"));
		gate.star2 = Gui("star2", null, Picture("star"));
		gate.square1 = Gui("square1", null, Picture("square"));
		gate.sqaure2 = Gui("square2", null, Picture("square"));
		gate.triangle1 = Gui("triangle1", null, Picture("triangle"));
		gate.triangle2 = Gui("triangle2", null, Picture("triangle"));
		gate.cancelButton = Gui("cancel", null, Picture("cancel"));
	}

	static void MoreScene ()
	{
		SceneCamera(Tags.more);
		DynamicText buy = Text("moreApps", null, "");
		// The collider is needed for a tap to count, because Frame sends OnMouseDown only to
		// objects with an enabled Collider2D.
		buy.gameObject.AddComponent<BoxCollider2D>();
		buy.gameObject.AddComponent<MoreApps>();
		Button("rate", 4, 0).AddComponent<RateButton>();
		Button("home", -5, 4).AddComponent<Home>();
		DoorStyle(Doors.DoorStyle.rainbow);
	}

	// --- parts that several scenes share ---

	static GameObject Node (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		// The position is set after parenting, so x and y are relative to the parent, or world
		// coordinates for a root object.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Sprite (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Node(name, parent, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Button (string name, float x, float y)
	{
		GameObject go = Sprite(name, null, x, y);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static DynamicText Text (string name, GameObject parent, string text)
	{
		GameObject go = Node(name, parent);
		// The MeshRenderer gives the text a renderer, which Listing checks and ItemText switches
		// off.
		go.AddComponent<MeshRenderer>();
		DynamicText dynamicText = go.AddComponent<DynamicText>();
		dynamicText.text = text;
		return dynamicText;
	}

	/// <summary>A label template for items that are off screen until their clip brings them in.</summary>
	static DynamicText ItemText (string name, bool active)
	{
		DynamicText template = Text(name, null, "");
		// The renderer starts off, so Listing never lists the template itself. With active false,
		// Load does not wake the template's scripts either.
		template.renderer.enabled = false;
		template.gameObject.SetActive(active);
		return template;
	}

	static GUITexture Gui (string name, GameObject parent, Texture texture)
	{
		GUITexture gui = Node(name, parent).AddComponent<GUITexture>();
		gui.texture = texture;
		return gui;
	}

	static Texture2D Picture (string name)
	{
		// Only the name matters, because Listing shows it as the door style.
		return new Texture2D(1, 1) { name = name };
	}

	static AudioClip Sound (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>The scene's camera, with its music playing.</summary>
	static void SceneCamera (string music)
	{
		GameObject go = Node("camera");
		// z -10 puts the camera in front of the scene. Each scene makes its own camera, and
		// Camera.main takes the first enabled one on an active object.
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Sound(music + " music");
		// Play only sets isPlaying, which is what makes Listing report the music as playing.
		source.Play();
	}

	static Toggle MakeToggle (string name, float y)
	{
		GameObject go = Node(name, null, 5, y);
		go.AddComponent<BoxCollider2D>();
		Toggle toggle = go.AddComponent<Toggle>();
		// Both states are children of the toggle, and Listing reads on or off from
		// toggleOn.activeSelf.
		toggle.toggleOn = Sprite(name + "On", go);
		toggle.toggleOff = Sprite(name + "Off", go);
		return toggle;
	}

	static InfoButton MakeInfoButton (string name, bool buy)
	{
		DynamicText text = Text(name, null, buy ? "buy full" : "rate");
		// The collider starts disabled, so taps do not reach the button until a script enables it.
		text.gameObject.AddComponent<BoxCollider2D>().enabled = false;
		InfoButton button = text.gameObject.AddComponent<InfoButton>();
		button.buy = buy;
		button.buttonColor = Color.white;
		button.button = Sprite(name + "Button", text.gameObject).GetComponent<SpriteRenderer>();
		return button;
	}

	/// <summary>An overlay: background, haze and text, with the InfoButton it holds, if any.</summary>
	static InfoReport Info (string name, string text, InfoButton button)
	{
		GameObject go = Node(name);
		// A circle of radius 5 around the overlay's origin, so taps over that whole area hit the
		// overlay.
		go.AddComponent<CircleCollider2D>().radius = 5;
		InfoReport report = go.AddComponent<InfoReport>();
		report.reportBG = Sprite(name + "BG", go).GetComponent<SpriteRenderer>();
		report.haze = Sprite(name + "Haze", go).GetComponent<SpriteRenderer>();
		report.infoText = Text(name + "Text", go, text);
		if (button != null) {
			// The button was made as a root object, so it is moved under the overlay here.
			button.transform.parent = go.transform;
			report.button = button;
		}
		return report;
	}

	static ReportCard Report ()
	{
		GameObject go = Node("report");
		go.AddComponent<CircleCollider2D>().radius = 5;
		ReportCard card = go.AddComponent<ReportCard>();
		// The report text template is made at root level, not under the report.
		card.textTemplate = Text("reportText", null, "");
		card.reportBG = Sprite("reportBG", go);
		card.haze = Sprite("reportHaze", go).GetComponent<SpriteRenderer>();
		return card;
	}

	static void DoorStyle (Doors.DoorStyle style)
	{
		Node("doorChanger").AddComponent<DoorChanger>().doorColor = style;
	}

	/// <summary>Puts the item off screen and gives it an Animator whose clip, started by the
	/// parameter, sends each (delay, method) event in turn.</summary>
	static Animator Clip (GameObject item, bool movesCollider, string parameter, params object[] events)
	{
		ClipState state = item.AddComponent<ClipState>();
		state.movesCollider = movesCollider;
		// Place(false) hides the item's renderers before the scene wakes. A collider is switched
		// off too only when movesCollider is set.
		state.Place(false);
		Animator animator = item.AddComponent<Animator>();
		Events(animator, parameter, events);
		return animator;
	}

	static void Events (Animator animator, string parameter, params object[] events)
	{
		// Events are read two values at a time, a boxed float then a method name. An odd count
		// goes past the end of the array, and an int delay fails the unboxing.
		for (int i = 0; i < events.Length; i += 2) animator.AddEvent(parameter, (float)events[i], (string)events[i + 1]);
	}
}
