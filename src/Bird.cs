/*
 * A clickable bird that reports itself through the static OnClicked event, carrying its answer
 * string in myValue.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

    public delegate void Clicked(Bird item);

    public static event Clicked OnClicked;
    public string myValue;

    private void Start () {
        // Starts unclickable, because OnMouseDown needs an enabled collider; clicks arrive only
        // after EnableCollider is called.
        DisableCollider();
    }

    public void EnableCollider() {
        GetComponent<BoxCollider2D>().enabled = true;
    }

    public void DisableCollider() {
        GetComponent<BoxCollider2D>().enabled = false;
    }

    private void OnMouseDown() {
        if (OnClicked != null)
            OnClicked(this);
    }
}
