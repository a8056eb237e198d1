// Part of the stand-in for the Unity player: a text listing of what is on screen, in place of
// the picture the player would draw.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Listing
{
	/// <summary>
	/// Text and sprites with an alpha of 0.1 or less count as hidden, so a fully faded item drops
	/// out of the listing.
	/// </summary>
	const float Visible = 0.1f;

	public static string Screen ()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene: " + Application.loadedLevelName + " | doors: " + DoorState() + " | music: " + Music());
		var texts = new List<KeyValuePair<string, DynamicText>>();
		var shown = new List<string>();
		var toggles = new List<string>();
		// Objects are visited in the order they were made, and inactive ones are skipped. Texts
		// are gathered to be sorted later; shown names and toggles keep this order.
		foreach (GameObject go in Engine.Objects) {
			if (!go.activeInHierarchy) continue;
			DynamicText text = go.GetComponent<DynamicText>();
			if (text != null && text.enabled && text.color.a > Visible && text.text != "" && text.renderer.enabled) texts.Add(new KeyValuePair<string, DynamicText>(Label(go), text));
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled && sprite.material.color.a > Visible) shown.Add(Clean(go.name));
			GUITexture gui = go.GetComponent<GUITexture>();
			// The door halves are children of Doors.doors, so they are left out here and reported
			// by DoorState in the header instead.
			if (gui != null && gui.enabled && (Doors.doors == null || go.transform.parent != Doors.doors.transform)) shown.Add(go.name);
			Toggle toggle = go.GetComponent<Toggle>();
			if (toggle != null) toggles.Add(go.name + "=" + (toggle.toggleOn.activeSelf ? "on" : "off"));
		}
		// Texts are grouped one line per label and ordered top to bottom, then left to right. y is
		// rounded to one decimal, so texts at y 1.04 and 0.96 both sort as 1.0 and share a row
		// ordered by x.
		foreach (var label in texts.OrderBy(t => -System.Math.Round(t.Value.transform.position.y, 1)).ThenBy(t => t.Value.transform.position.x).GroupBy(t => t.Key)) {
			s.AppendLine(label.Key + ": " + string.Join(" ", label.Select(t => "\"" + t.Value.text + "\"")));
		}
		if (shown.Count > 0) s.AppendLine("shown: " + string.Join(" ", shown));
		if (toggles.Count > 0) s.AppendLine("toggles: " + string.Join(" ", toggles));
		if (Engine.GuiText.Count > 0) s.AppendLine("gui: " + string.Join(" ", Engine.GuiText.Select(t => "\"" + t + "\"")));
		foreach (string url in Engine.UrlsOpened) s.AppendLine("url opened: " + url);
		return s.ToString().TrimEnd();
	}

	// A copy made at run time is named after the item that carries it, if any.
	static string Label (GameObject go)
	{
		// For example, a clone under car3Label under car3 is labelled car3, since car3 carries a
		// BoxCollider2D and car3Label has none.
		if (!go.name.EndsWith("(Clone)")) return go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) if (t.GetComponent<Collider2D>() != null) return t.name;
		return Clean(go.name);
	}

	static string Clean (string name)
	{
		return name.Replace("(Clone)", "");
	}

	static string DoorState ()
	{
		if (Doors.doors == null) return "none";
		GUITexture left = Doors.doors.leftDoor.guiTexture;
		Rect inset = left.pixelInset;
		string style = left.texture == null ? "" : ", " + left.texture.name;
		// A zero width, or a right edge at or left of the screen's left side, reads as open.
		// Closed needs the centre to reach the middle less 40 percent of the width and one pixel:
		// on a 1024-pixel screen with a 400-pixel door, a centre of 351 or more.
		if (inset.width == 0 || inset.x + inset.width <= 0) return "open" + style;
		if (inset.center.x >= UnityEngine.Screen.width / 2 - inset.width * 0.4f - 1) return "closed" + style;
		return "moving" + style;
	}

	static string Music ()
	{
		Camera camera = Camera.main;
		AudioSource source = camera == null ? null : camera.GetComponent<AudioSource>();
		return source != null && source.isPlaying ? "playing" : "off";
	}
}
