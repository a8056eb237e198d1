/*
 * On scene start, shows the expired notice if GameControl reports that the lifetime attempt limit
 * has been reached.
 */
using UnityEngine;

public class CheckExpired : MonoBehaviour {
	public InfoReport expiredNotice;

	// Use this for initialization
	void Start () {
	
		if (GameControl.control.Expired()) expiredNotice.ShowInfoReport();	
	}
}
