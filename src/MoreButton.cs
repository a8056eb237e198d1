/*
 * Places the button at viewport (0.5, 0.1) once, on Start or a scene load, whichever comes first,
 * guarded by initialized. A tap does its work only while takeInput is set. That flag follows the
 * same InfoReport, ReportCard and Doors events as MoreApps, but the collider stays on.
 */
using UnityEngine;

/// <summary>
/// More button that raises OnMore before asking GameControl to load the More scene.
/// </summary>
public class MoreButton : MonoBehaviour 
{
	public delegate void MoreRequest();
	
	public static event MoreRequest OnMore;

	private bool initialized;
	/// <summary>
	/// Starts false, so taps are ignored until an enabling event fires.
	/// </summary>
	private bool takeInput;

	void Start()
	{
		Initialize ();
	}

	void OnLevelWasLoaded ()
	{
		Initialize ();
	}

	private void Initialize ()
	{
		if (!initialized) {
			transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0.1f, 10f));
			initialized = true;
		}
	}

	void OnMouseDown()
	{
		if (takeInput) {
			if (OnMore != null) {
				OnMore();
			}
			
			GameControl.control.LoadMore();
		}
	}

	public void SetEnabled()
	{
		takeInput = true;
	}
	
	public void SetDisabled()
	{
		takeInput = false;
	}

	void OnEnable()
	{
		InfoReport.OnShowing += SetDisabled;
		InfoReport.OnDone += SetEnabled;
		ReportCard.OnShowing += SetDisabled;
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
