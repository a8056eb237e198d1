// Part of the stand-in for the Unity player: the seven play scenes. The clips' events are
// registered on the Animators with delays short enough that a person sees the answers cycle.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds twelve items in six columns of two. Integer division pairs them: i 1 gives x -6, y 0;
	/// i 2 gives x -6, y -2.5; i 12 gives x 6, y -2.5.
	/// </summary>
	static void VehicleScene (string scene, VehicleItem.VehicleType type, string name)
	{
		SceneCamera(scene);
		DynamicText template = ItemText(name + "Text", false);
		// Typed as MonoBehaviour so that Wire can set the same field names on either controller
		// type.
		MonoBehaviour controller = type == VehicleItem.VehicleType.boat
			? (MonoBehaviour)Node("controller").AddComponent<BoatSceneController>()
			: Node("controller").AddComponent<VehicleSceneController>();
		// These are (delay, method) pairs counted from the clip's start. Finished, ResetTextPos
		// and ClipOut share 4 seconds and arrive in this order, since RunTimed breaks ties by
		// registration. Delays must be float literals, because Events unboxes them with (float).
		object[] drive = { 0f, "ClipIn", 1.5f, "Began", 4f, "Finished", 4f, "ResetTextPos", 4f, "ClipOut" };
		for (int i = 1; i <= 12; i++) {
			GameObject go = Sprite(name + i, null, -6 + (i - 1) / 2 * 2.4f, i % 2 == 1 ? 0 : -2.5f);
			go.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
			// The same events are registered under both enterLeft and enterRight, so the clip runs
			// the same way whichever parameter a script sets.
			Events(Clip(go, true, "enterLeft", drive), "enterRight", drive);
			VehicleItem item = go.AddComponent<VehicleItem>();
			item.type = type;
			item.textParent = Node(name + i + "Label", go).transform;
			item.itemText = template;
			Wire(controller, "item" + i, item);
		}
		// Boats get their door colour through the controller field and pass null below, so no
		// DoorChanger is made; cars and trucks get a green DoorChanger.
		if (type == VehicleItem.VehicleType.boat) ((BoatSceneController)controller).doorColor = Doors.DoorStyle.blue;
		PlayParts(controller, type == VehicleItem.VehicleType.boat ? (Doors.DoorStyle?)null : Doors.DoorStyle.green);
	}

	static void AnimatedScene (string scene, AnimatedItem.ItemType type, string name)
	{
		SceneCamera(scene);
		DynamicText template = ItemText(name + "Text", true);
		SceneController controller = Node("controller").AddComponent<SceneController>();
		for (int i = 0; i < 6; i++) {
			// Six items in a grid of three columns and two rows: x is -4.5, 0 or 4.5, the top row
			// is at y 1.5 and the bottom row at y -2.
			GameObject go = Sprite(name + (i + 1), null, -4.5f + i % 3 * 4.5f, i < 3 ? 1.5f : -2f);
			go.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			Clip(go, true, "show", 0f, "ClipIn", 0.5f, "NotifyVisible", 3.5f, "OnHidden", 3.5f, "ClipOut");
			AnimatedItem item = go.AddComponent<AnimatedItem>();
			item.itemType = type;
			// The loop index is cast to the Position enum, so item i takes the enum's i-th value.
			item.position = (AnimatedItem.Position)i;
			item.itemText = template;
			// Each item gets a child collider of 3 by 3 around it, beside its own 2 by 2 collider.
			item.otherCollider = Node(name + (i + 1) + "Area", go).AddComponent<BoxCollider2D>();
			item.otherCollider.size = new Vector2(3, 3);
			Wire(controller, "item" + (i + 1), item);
		}
		PlayParts(controller, type == AnimatedItem.ItemType.sub ? Doors.DoorStyle.blue : Doors.DoorStyle.green);
	}

	static void BirdScene ()
	{
		SceneCamera(Tags.birdHouse);
		DynamicText template = ItemText("birdText", true);
		BirdSceneController controller = Node("controller").AddComponent<BirdSceneController>();
		controller.doors = new BirdDoor[6];
		for (int i = 0; i < 6; i++) {
			GameObject go = Sprite("door" + (i + 1), null, -4.5f + i % 3 * 4.5f, i < 3 ? 1.5f : -2f);
			// Open and Close are both registered on the door's one Animator; the second call
			// fetches the Animator the first one added.
			Events(go.AddComponent<Animator>(), "Open", 1.5f, "Opened");
			Events(go.GetComponent<Animator>(), "Close", 0.8f, "Closed");
			GameObject bird = Sprite("bird" + (i + 1), go);
			bird.AddComponent<BoxCollider2D>();
			// The bird is a child of its door, and its clip leaves the collider alone, so only its
			// renderers are switched. Its collider is turned on and off by the EnableCollider and
			// DisableCollider events.
			Animator animator = Clip(bird, false, "Show", 0f, "ClipIn", 0.5f, "EnableCollider");
			Events(animator, "Hide", 0.5f, "DisableCollider", 0.7f, "ClipOut");
			BirdDoor door = go.AddComponent<BirdDoor>();
			door.bird = bird.AddComponent<Bird>();
			door.itemText = template;
			controller.doors[i] = door;
		}
		PlayParts(controller, Doors.DoorStyle.rainbow);
	}

	static void PenguinScene ()
	{
		SceneCamera(Tags.penguins);
		DynamicText template = ItemText("penguinText", false);
		ArcticeSceneController controller = Node("controller").AddComponent<ArcticeSceneController>();
		controller.items = new PenguinItem[4];
		for (int i = 0; i < 4; i++) {
			GameObject go = Sprite("penguin" + (i + 1), null, -4.5f + i * 3, -1);
			// The collider starts disabled and the clip does not move it, so a penguin cannot be
			// tapped until one of its scripts enables the collider.
			go.AddComponent<BoxCollider2D>().enabled = false;
			Clip(go, false, "show", 0f, "ClipIn", 0.5f, "NotifyVisible", 5f, "NotifyHidden", 5f, "ClipOut");
			PenguinItem penguin = go.AddComponent<PenguinItem>();
			penguin.itemPos = Node("penguin" + (i + 1) + "Pos", go).transform;
			penguin.textParent = Node("penguin" + (i + 1) + "Label", go).transform;
			penguin.itemText = template;
			controller.items[i] = penguin;
		}
		// The controller's penguin field starts as the first of the four items.
		controller.penguin = controller.items[0];
		PlayParts(controller, Doors.DoorStyle.blue);
	}

	/// <summary>What every play scene has beside its items: the problem text, the star effect, the
	/// marks, the progress markers, the report card, the sounds, Home, the hint button and, where
	/// the controller does not set it, the door style.</summary>
	static void PlayParts (MonoBehaviour controller, Doors.DoorStyle? doorStyle)
	{
		Wire(controller, "problemText", Text("problem", null, ""));
		GameObject star = Node("star");
		ParticleSystem particles = star.AddComponent<ParticleSystem>();
		// The star node is wired if the controller's starEffect field is a GameObject, and its
		// ParticleSystem otherwise; the controller must declare a public starEffect field.
		Wire(controller, "starEffect", controller.GetType().GetField("starEffect").FieldType == typeof(GameObject) ? (object)star : particles);
		Wire(controller, "correct", Mark("correct"));
		Wire(controller, "incorrect", Mark("incorrect"));
		Progress progress = Node("progress").AddComponent<Progress>();
		progress.successObj = Mark("successMarker");
		progress.failureObj = Mark("failureMarker");
		Wire(controller, "progress", progress);
		Wire(controller, "reportCard", Report());
		Wire(controller, "right", Sound("right"));
		Wire(controller, "wrong", Sound("wrong"));
		Button("home", -5, 4).AddComponent<Home>();
		Button("hint", -5, -4).AddComponent<HintButton>();
		// With null, no DoorChanger is made, and the door colour is left to the controller.
		if (doorStyle != null) DoorStyle(doorStyle.Value);
	}

	static GameObject Mark (string name)
	{
		GameObject mark = Sprite(name);
		// Marks start inactive, so Listing skips them and Load does not wake them until a script
		// shows them.
		mark.SetActive(false);
		return mark;
	}

	/// <summary>Sets an inspector field by its name, as a scene file would.</summary>
	static void Wire (MonoBehaviour target, string field, object value)
	{
		// GetField finds public instance fields only. A misspelt name makes it return null and
		// throws here, and a value of the wrong type makes SetValue throw.
		target.GetType().GetField(field).SetValue(target, value);
	}
}
