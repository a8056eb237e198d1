/*
 * Shows the splash for 1.25 seconds, then asks GameControl to load the main menu.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadMainMenu());
	}
	
	IEnumerator LoadMainMenu()
	{
		yield return new WaitForSeconds(1.250f);
		GameControl.control.LoadMainMenu();
	}
}
