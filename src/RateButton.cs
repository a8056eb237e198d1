/*
 * Rate button on the right side of the view. Its input is switched by the same info report, report
 * card and door events as the play button. An accepted tap stores "rate" under ParentGateLink in
 * PlayerPrefs, then asks GameControl to load the parent gate.
 */
using UnityEngine;

public class RateButton : MonoBehaviour {

    /// <summary>
    /// False until an OnDone or OnOpen event fires, so earlier taps are ignored.
    /// </summary>
    private bool takeInput = false;

    public InfoReport credits;

	// Use this for initialization
	void Start () {
        // A z of 0 puts the point on the camera's own plane.
        transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.8f, 0.35f, 0));
	}

    void OnMouseDown() {

        if (takeInput) {

            // Written before the load, so the value is already stored when the parent gate is
            // loaded.
            PlayerPrefs.SetString("ParentGateLink", "rate");
            GameControl.control.LoadParentGate();

        }


    }

    public void SetEnabled() {

        takeInput = true;

    }

    public void SetDisabled() {

        takeInput = false;

    }

    void OnEnable() {

        InfoReport.OnShowing += SetDisabled;
        InfoReport.OnDone += SetEnabled;


        ReportCard.OnShowing += SetDisabled;
        ReportCard.OnDone += SetEnabled;

        Doors.OnClosing += SetDisabled;
        Doors.OnOpen += SetEnabled;

    }

    void OnDisable() {

        InfoReport.OnShowing -= SetDisabled;
        InfoReport.OnDone -= SetEnabled;

        ReportCard.OnShowing -= SetDisabled;
        ReportCard.OnDone -= SetEnabled;

        Doors.OnClosing -= SetDisabled;
        Doors.OnOpen -= SetEnabled;

    }

}
