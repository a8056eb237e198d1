/*
 * Pins a "buy full" label near the lower right of the view. While input is on, a tap goes through
 * the parent gate with "buy" stored as the link to open. Input and the collider go off while an
 * InfoReport or ReportCard shows or the Doors close, and come back on when those finish.
 */
using UnityEngine;

public class MoreApps : MonoBehaviour 
{
	private bool takeInput;

	public InfoReport credits;

	private void Start()
	{
		GetComponent<DynamicText>().text = "buy full";
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.8f, 0.221f, 0));
	}

	private void OnMouseDown()
	{
		if (takeInput) {
			//verify parental gate
			PlayerPrefs.SetString("ParentGateLink", "buy");
			GameControl.control.LoadParentGate();
		}
	}

	public void SetEnabled()
	{
		GetComponent<BoxCollider2D> ().enabled = true;
		takeInput = true;
	}

	public void SetDisabled()
	{
		GetComponent<BoxCollider2D> ().enabled = false;
		takeInput = false;
	}

	void OnEnable()
	{
		InfoReport.OnShowing += SetDisabled;
		ReportCard.OnShowing += SetDisabled;
		InfoReport.OnDone += SetEnabled;
		ReportCard.OnDone += SetEnabled;
		Doors.OnClosing += SetDisabled;
		Doors.OnOpen += SetEnabled;
	}
	
	void OnDisable()
	{
		InfoReport.OnShowing -= SetDisabled;
		InfoReport.OnDone -= SetEnabled;
		ReportCard.OnShowing -= SetDisabled;
		ReportCard.OnDone -= SetEnabled;
		Doors.OnClosing -= SetDisabled;
		Doors.OnOpen -= SetEnabled;
	}
}
