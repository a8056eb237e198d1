/*
 * Places a home button near the upper-left corner that returns to the main menu through
 * GameControl.LoadMainMenu. Taps are ignored until Doors raises OnOpen, and again from OnClosing
 * on, so the button cannot start another door close during a transition.
 */
using UnityEngine;

public class Home : MonoBehaviour {
	private bool touchEnabled;
	
	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.05f, 0.93f, 10f));
	}
	
	public void EnableTouches () {
		touchEnabled = true;
	}

	public void DisableTouches () {
		touchEnabled = false;
	}
	
	void OnMouseDown () {
		if (touchEnabled) GameControl.control.LoadMainMenu();
	}
	
	void OnEnable () {
		Doors.OnOpen += EnableTouches;
		Doors.OnClosing += DisableTouches;
	}
	
	void OnDisable () {
		Doors.OnOpen -= EnableTouches;
		Doors.OnClosing -= DisableTouches;
	}
}
