/*
 * Starts an Animator journey on request; PartwayThere raises OnStarted, on which PenguinSpawner
 * starts the next carrier.
 */
using UnityEngine;

public class PenguinIconCarrier : MonoBehaviour 
{
	public delegate void Started();
	
	public static event Started OnStarted;

	public void PartwayThere ()
	{		
		if (OnStarted != null) {
			OnStarted();
		}
	}

	public void StartJourney()
	{
		GetComponent<Animator>().SetBool("startJourney", true);
	}
}
