/*
 * Button at the lower left that opens the report card through ShowLastReport, so closing the card
 * does not load the main menu.
 */
using UnityEngine;

public class ResultsButton : MonoBehaviour {

    public ReportCard reportCard;

	// Use this for initialization
	void Start () {

        transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.25f, 0.1f, 10));

	}

    void OnMouseDown() {

        reportCard.ShowLastReport();

    }
	
}
