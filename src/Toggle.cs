/*
 * On/off switch: a click flips its state, shows the matching child object and raises the static
 * OnToggleOn or OnToggleOff event with its own GameObject. Because every Toggle shares these
 * events, the GameObject lets listeners tell which one fired. SetToggle sets the state without
 * raising any event.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {
	
	public GameObject toggleOn;
	public GameObject toggleOff;
	public bool acceptTouches = true;

	private bool toggledOn = true;
	
	public delegate void ToggleOn(GameObject sourceObj);
	public static event ToggleOn OnToggleOn;
	
	public delegate void ToggleOff(GameObject sourceObj);
	public static event ToggleOff OnToggleOff;

	// Use this for initialization
	void Start () {
		// Moves the toggle to 90% of the screen width, keeping its y and z.
		Vector3 vec = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0, 0));
		vec.y = transform.position.y;
		vec.z = transform.position.z;
		transform.position = vec;
	}

	public void SetToggle(bool isOn)
	{
		toggledOn = isOn;
		
		toggleOn.gameObject.SetActive(toggledOn);
		toggleOff.gameObject.SetActive(!toggledOn);
	}

	void OnMouseDown()
	{
		if(acceptTouches)
		{
			toggledOn = !toggledOn;
			
			toggleOn.gameObject.SetActive(toggledOn);
			toggleOff.gameObject.SetActive(!toggledOn);
			
			if(toggledOn)
			{
				if(OnToggleOn != null)
				{
					OnToggleOn(gameObject);
				}
			}
			else
			{
				if(OnToggleOff != null)
				{
					OnToggleOff(gameObject);
				}
			}
		}
	}
}
