/*
 * Places a credits button near the lower-right corner and opens the credits report when it is
 * tapped. Its collider is turned off while an info report or the report card is showing and while
 * the doors close, and back on when those finish or the doors open, so it cannot be tapped during
 * them.
 */
using UnityEngine;

public class CreditsScript : MonoBehaviour {
	public InfoReport credits;
	
	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.8f, 0.1f, 0f));
	}
	
	void OnMouseDown () {
		credits.ShowInfoReport();
	}
	
	public void SetEnabled () {
		GetComponent<BoxCollider2D>().enabled = true;

	}

	public void SetDisabled () {
		GetComponent<BoxCollider2D>().enabled = false;
	}
	
	void OnEnable () {
		InfoReport.OnShowing += SetDisabled;
		InfoReport.OnDone += SetEnabled;
		ReportCard.OnShowing += SetDisabled;
		ReportCard.OnDone += SetEnabled;
		Doors.OnClosing += SetDisabled;
		Doors.OnOpen += SetEnabled;
	}
	
	void OnDisable () {
		InfoReport.OnShowing -= SetDisabled;
		InfoReport.OnDone -= SetEnabled;
		ReportCard.OnShowing -= SetDisabled;
		ReportCard.OnDone -= SetEnabled;
		Doors.OnClosing -= SetDisabled;
		Doors.OnOpen -= SetEnabled;
	}
}
