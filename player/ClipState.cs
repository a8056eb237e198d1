// Part of the stand-in for the Unity player: what an animation clip moves on screen. An item's
// clip brings it on screen and takes it off again; the clip's events call ClipIn and ClipOut.
using UnityEngine;

public class ClipState : MonoBehaviour
{
	/// <summary>Set where the clip also moves the item's own collider in and out of reach.</summary>
	public bool movesCollider;

	public void ClipIn () { Place(true); }
	public void ClipOut () { Place(false); }

	public void Place (bool onScreen)
	{
		foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>()) r.enabled = onScreen;
		if (movesCollider) GetComponent<Collider2D>().enabled = onScreen;
	}
}
