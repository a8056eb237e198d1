/*
 * When Doors raises OnOpen, sets the door textures to the style chosen in the inspector for this
 * scene.
 */
using UnityEngine;

public class DoorChanger : MonoBehaviour {
	public Doors.DoorStyle doorColor;
	
	public void SetDoorColor () {
		Doors.doors.SetDoorColor(doorColor);
	}

	void OnEnable () {
		Doors.OnOpen += SetDoorColor;
	}
	
	void OnDisable () {
		Doors.OnOpen -= SetDoorColor;
	}
}
