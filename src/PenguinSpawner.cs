/*
 * Starts carriers in turn, each OnStarted triggering the next; index wraps, so three carriers run
 * 0, 1, 2, 0.
 */
using UnityEngine;

public class PenguinSpawner : MonoBehaviour
{
	public PenguinIconCarrier[] penguins;
	private int index;

	// Use this for initialization
	void Start ()
	{
		StartNext ();	
	}

	public void StartNext ()
	{
		penguins [index].StartJourney ();

		index = (index + 1) % penguins.Length;
	}

	private void OnEnable ()
	{
		PenguinIconCarrier.OnStarted += StartNext;
	}

	private void OnDisable ()
	{
		PenguinIconCarrier.OnStarted -= StartNext;
	}
}
