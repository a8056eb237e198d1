/*
 * Places a label near the top-left corner and shows GameControl's FreeRemaining count once, at
 * start.
 */
using UnityEngine;

public class ProblemsRemaining : MonoBehaviour {

	// Use this for initialization
	void Start () {

        transform.position = Camera.main.ViewportToWorldPoint(new Vector2(0.02f, 0.98f));

        GetComponent<DynamicText>().text = "" + GameControl.control.FreeRemaining + " problems remaining";
	
	}
	
}
