/*
 * Play button placed at the lower right of the view. Taps are ignored until SetEnabled runs, which
 * OnEnable hooks to the report card, info report and door events. An accepted tap then either
 * shows the buyfull report when GameControl reports the session expired, or raises OnPlay and
 * calls GameControl.control.LoadNext.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {

    public delegate void PlayRequest();

    /// <summary>
    /// Static, so subscribers hear taps from any instance; it is raised just before LoadNext is
    /// called.
    /// </summary>
    public static event PlayRequest OnPlay;

    private bool initialized = false;

    public InfoReport buyfull;

    void Start() {

        Initialize();

    }

    void OnLevelWasLoaded() {
        Initialize();
    }

    private void Initialize() {

        // The flag makes the viewport placement run once, even though both Start and
        // OnLevelWasLoaded call this.
        if (!initialized) {
            
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.75f, 0.1f, 10));

            

            initialized = true;

        }

    }

    /// <summary>
    /// Starts false, so taps do nothing until one of the OnDone or OnOpen events fires.
    /// </summary>
    private bool takeInput = false;

    void OnMouseDown() {

        if (takeInput) {

            if (GameControl.control.Expired()) {

                buyfull.ShowInfoReport();

            } else {

                if (OnPlay != null) OnPlay();

                GameControl.control.LoadNext();

            }
        }

    }

    public void SetEnabled() {

        takeInput = true;

    }

    public void SetDisabled() {

        takeInput = false;

    }

    void OnEnable() {

        ReportCard.OnShowing += SetDisabled;
        ReportCard.OnDone += SetEnabled;

        InfoReport.OnShowing += SetDisabled;
        InfoReport.OnDone += SetEnabled;

        Doors.OnClosing += SetDisabled;
        Doors.OnOpen += SetEnabled;

    }

    void OnDisable() {

        ReportCard.OnShowing -= SetDisabled;
        ReportCard.OnDone -= SetEnabled;

        InfoReport.OnShowing -= SetDisabled;
        InfoReport.OnDone -= SetEnabled;

        Doors.OnClosing -= SetDisabled;
        Doors.OnOpen -= SetEnabled;

    }

}
