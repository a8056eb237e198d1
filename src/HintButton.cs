/*
 * Places a hint button near the lower-left corner and raises the static OnHint event when it is
 * tapped, if anything is subscribed.
 */
using UnityEngine;

public class HintButton : MonoBehaviour {
	
    public delegate void GiveHint();
    public static event GiveHint OnHint;

	// Use this for initialization
	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.05f, 0.07f, 10f));
	}
	
	void OnMouseDown () {
        if (OnHint != null) OnHint();
	}
}
