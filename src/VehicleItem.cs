/*
 * A clickable vehicle that carries an answer label. Awake clones itemText near textParent, offset
 * by vehicle type plus xOffset and yOffset, and parents the clone to textParent. The static
 * OnStarted, OnClicked and OnEnded events, raised by Began, clicks and Finished, let a controller
 * react to any vehicle.
 */
using UnityEngine;

public class VehicleItem : MonoBehaviour {

	public enum VehicleType {car = 0, truck = 1, boat = 2}
	
	public VehicleType type;

	public float xOffset;
	public float yOffset;
	public Transform textParent;
	public DynamicText itemText;

	private DynamicText answer;
	private Vector3 textPos;
	private bool facingLeft;
	
	public delegate void Started(VehicleItem vehicle);
	public static event Started OnStarted;

	public delegate void Click(VehicleItem vehicle);
	public static event Click OnClicked;

	public delegate void Ended(VehicleItem vehicle);
	public static event Ended OnEnded;
	
	void Awake () {
		Vector3 vec = textParent.position;
		// A truck's label lands 0.5 left, 0.2 down and 0.5 lower in z than textParent before
		// xOffset and yOffset are added. A car moves 0.75 down, and a boat gets only the z shift.
		vec.z -= 0.5f;

		if(type == VehicleType.car)
		{
			vec.y -= 0.75f;
		}
		else if(type == VehicleType.truck)
		{
			vec.x -= 0.5f;
			vec.y -= 0.2f;
		}

		vec.y += yOffset;
		vec.x += xOffset;

		answer = (DynamicText)Object.Instantiate(itemText, vec, Quaternion.identity);
		answer.gameObject.SetActive(true);

		answer.transform.parent = textParent;
		// Recorded after parenting, so ResetTextPos restores the position relative to textParent.
		textPos = answer.transform.localPosition;
	}

	public void Finished()
	{
		if(OnEnded != null)
		{
			OnEnded(this);
		}
	}

	public string AnswerText
	{
		get { return answer.text; }
		set
		{
			answer.text = value;
			// "12" keeps size 1.0, while "100" drops to 0.9.
			if(value.Length > 2)
				answer.size = Tags.threeDigitCarSize;
			else
				answer.size = Tags.twoDigitCarSize;
		}
	}

	public void ResetTextPos()
	{
		answer.transform.localPosition = textPos;
	}

	public void Began()
	{
		if(OnStarted != null)
		{
			OnStarted(this);
		}
	}

	public bool FacingLeft
	{
		get { return facingLeft; }
		set
		{
			facingLeft = value;
			Vector3 scale = answer.transform.localScale;
			// A car facing left, or a truck or boat facing right, keeps x-scale 1. All other cases
			// mirror the label with -1.
			if( (facingLeft && type == VehicleType.car) 
			 || (!facingLeft && type == VehicleType.truck)
			 || (!facingLeft && type == VehicleType.boat) )
			 {
				 scale.x = 1.0f;
			 }
			 else
			 {
				 scale.x = -1.0f;
			 }
			answer.transform.localScale = scale;
		}
	}

	void OnMouseDown()
	{
		if(OnClicked != null)
			OnClicked(this);
	}
}
