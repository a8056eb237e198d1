/*
 * Keeps five menu toggles in step with the flags in GameControl.control.settings. Start copies the
 * flags onto the toggles, and the Toggle on/off events write them back. Touches on the toggles are
 * blocked while Doors close or a ReportCard shows, and restored on Doors.OnOpen or
 * ReportCard.OnDone. After a passed parent gate it opens a store page chosen by a stored
 * preference.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour 
{
	public Toggle levelToggle;
	public Toggle additionToggle;
	public Toggle subtractionToggle;
	public Toggle multiplicationToggle;
	public Toggle divisionToggle;

	private static Dictionary<string, int>	nameMap;

	void Start ()
	{
		levelToggle.SetToggle(GameControl.control.settings.Easy);
		additionToggle.SetToggle(GameControl.control.settings.Add);
		subtractionToggle.SetToggle(GameControl.control.settings.Subtract);
		multiplicationToggle.SetToggle(GameControl.control.settings.Multiply);
		divisionToggle.SetToggle(GameControl.control.settings.Divide);
		
		// ParentGate sets showLink after a correct answer, before reloading this menu.
		if (GameControl.control.showLink) {
			ShowLink ();
		}
	}

	private void ShowLink ()
	{
		// Cleared first so the page opens only once per passed gate, not on every later return to
		// the menu.
		GameControl.control.showLink = false;
		string link = PlayerPrefs.GetString("ParentGateLink");
		// MoreApps stores "buy"; any other or missing value falls to the default, which opens the
		// same page as "view".
		switch (link) {
		case "view":
			Application.OpenURL ("market://search?q=pub:Example Publisher");
			break;
		case "rate":
			Application.OpenURL("market://details?id=com.example.MathQuizFreeGGL");
			break;
		case "buy":
			Application.OpenURL ("market://details?id=com.example.MathQuiz");
			break;
		default:
			Application.OpenURL ("market://search?q=pub:Example Publisher");
			break;
		}
	}

	public void UpdateTogglesOn (GameObject gO)
	{
		// The event passes the toggled object, which is matched against each toggle; the level
		// toggle maps to Easy, and an unmatched object changes no flag.
		if (gO == levelToggle.gameObject) {
			GameControl.control.settings.Easy = true;
		} else if (gO == additionToggle.gameObject) {
			GameControl.control.settings.Add = true;
		} else if (gO == subtractionToggle.gameObject) {
			GameControl.control.settings.Subtract = true;
		} else if (gO == multiplicationToggle.gameObject) {
			GameControl.control.settings.Multiply = true;
		} else if (gO == divisionToggle.gameObject) {
			GameControl.control.settings.Divide = true;
		}
		// Saves after each event, matched or not, so every change persists at once.
		GameControl.control.Save ();
	}

	public void UpdateTogglesOff (GameObject gO)
	{
		if (gO == levelToggle.gameObject) {
			GameControl.control.settings.Easy = false;
		} else if (gO == additionToggle.gameObject) {
			GameControl.control.settings.Add = false;
		} else if (gO == subtractionToggle.gameObject) {
			GameControl.control.settings.Subtract = false;
		} else if (gO == multiplicationToggle.gameObject) {
			GameControl.control.settings.Multiply = false;
		} else if (gO == divisionToggle.gameObject) {
			GameControl.control.settings.Divide = false;
		}
		GameControl.control.Save ();
	}

	public void EnableToggles ()
	{
		levelToggle.acceptTouches = true;
		additionToggle.acceptTouches = true;
		subtractionToggle.acceptTouches = true;
		multiplicationToggle.acceptTouches = true;
		divisionToggle.acceptTouches = true;
	}

	public void DisableToggles ()
	{
		levelToggle.acceptTouches = false;
		additionToggle.acceptTouches = false;
		subtractionToggle.acceptTouches = false;
		multiplicationToggle.acceptTouches = false;
		divisionToggle.acceptTouches = false;
	}

	private void OnEnable ()
	{
		GameControl.control.Save ();
		Doors.OnClosing += DisableToggles;
		Doors.OnOpen += EnableToggles;
		Toggle.OnToggleOn += UpdateTogglesOn;
		Toggle.OnToggleOff += UpdateTogglesOff;
		ReportCard.OnShowing += DisableToggles;
		ReportCard.OnDone += EnableToggles;
	}

	private void OnDisable ()
	{
		Doors.OnClosing -= DisableToggles;
		Doors.OnOpen -= EnableToggles;
		Toggle.OnToggleOn -= UpdateTogglesOn;
		Toggle.OnToggleOff -= UpdateTogglesOff;
		ReportCard.OnShowing -= DisableToggles;
		ReportCard.OnDone -= EnableToggles;
	}
}
