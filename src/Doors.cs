/*
 * Keeps a door overlay across scene loads that slides two GUI textures apart after a scene loads
 * and together before the next load. Awake keeps the first instance and destroys later copies,
 * then computes the open and closed screen positions from the screen size. OnLevelWasLoaded runs
 * OpenDoor unless dontOpen is set, in which case it raises OnOpen at once; OpenDoor raises OnOpen
 * after its slide, and CloseDoor raises OnClosing before its slide and then loads the named level.
 * Timing uses Time.realtimeSinceStartup, so the slides ignore Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class Doors : MonoBehaviour {
	public static Doors doors;

	public GameObject leftDoor;
	public GameObject rightDoor;
	float startTime;
	float journeyLength;
	Vector2 leftOpenPos;
	Vector2 leftClosedPos;
	Vector2 rightOpenPos;
	Vector2 rightClosedPos;
	float distance;
	Rect rightRect;
	Rect leftRect;
	/// <summary>
	/// Cleared when OpenDoor finishes; EndScene does nothing while it is set.
	/// </summary>
	public bool sceneStarting = true;
	/// <summary>
	/// Set by GameControl.LoadParentGate so the next scene appears without the opening slide;
	/// CloseDoor clears it.
	/// </summary>
	public bool dontOpen;
	
	float distCovered;
	float fracJourney;
	float openDuration = 1f;
	public float fadeSpeed = 3.5f;

	public enum DoorStyle {rainbow, green, blue};
	
	public Texture2D multiLeft, multiRight, blueLeft, blueRight, grayLeft, grayRight;
    public delegate void Open();
    public static event Open OnOpen;
	public delegate void Closing();
	public static event Closing OnClosing;
	
	void Awake () {
		if (doors == null) {
			DontDestroyOnLoad(gameObject);
			doors = gameObject.GetComponent<Doors>();
		}
		else if (doors != this) {
			Destroy(gameObject);
		}
		CalculateVectors();
	}
	
	/// <summary>
	/// Each door rect is 60% of the screen width wide and the full screen height tall. Closed
	/// centres sit 0.4 of a door width either side of the middle, so the doors overlap by 20% of a
	/// door width; open centres are half a door width beyond each edge. On a 1000 px wide screen
	/// the door is 600 px, the left door goes from centre 260 (closed) to -300 (open), and distance
	/// is 560.
	/// </summary>
	void CalculateVectors () {
		Vector3 v= Vector3.zero;
		v.z = -2f;
		rightDoor.transform.position = v;
		rightDoor.transform.localPosition = v;
		rightRect = new Rect(0, Screen.height/2, Screen.width*0.6f, Screen.height);
		leftRect = new Rect(0, Screen.height/2, Screen.width*0.6f, Screen.height);
		rightOpenPos = new Vector2(Screen.width+rightRect.width/2f, Screen.height/2);
		rightClosedPos = new Vector2(Screen.width/2+rightRect.width*0.4f, Screen.height/2);
		leftOpenPos = new Vector2(-leftRect.width/2f, Screen.height/2);
		leftClosedPos = new Vector2(Screen.width/2-leftRect.width*0.4f, Screen.height/2);
		distance = Vector2.Distance(leftClosedPos, leftOpenPos);
	}

	void OnLevelWasLoaded () {
	
		if (!dontOpen) StartCoroutine(OpenDoor());
		if (dontOpen && OnOpen != null) OnOpen();
	}

	/// <summary>
	/// After one frame, puts both doors at their closed positions and then slides them open over
	/// openDuration (1 s). distCovered is the elapsed-time fraction times distance, so the loop
	/// ends once a full second has passed; the final positions are then set exactly, since
	/// Vector2.Lerp clamps any fraction above 1.
	/// </summary>
	public IEnumerator OpenDoor () {
		yield return null;
        startTime = Time.realtimeSinceStartup;
		rightRect.center = rightClosedPos;
		rightDoor.guiTexture.pixelInset = rightRect;
		leftRect.center = leftClosedPos;
		leftDoor.guiTexture.pixelInset = leftRect;
		distCovered = 0f;

    	while (distCovered < distance) {
        	distCovered = ((Time.realtimeSinceStartup - startTime) / openDuration) * distance;
        	fracJourney = (Time.realtimeSinceStartup - startTime) / openDuration;

        	leftRect.center = Vector2.Lerp(leftClosedPos, leftOpenPos, fracJourney);
			leftDoor.guiTexture.pixelInset = leftRect;
			rightRect.center = Vector2.Lerp(rightClosedPos, rightOpenPos, fracJourney);
			rightDoor.guiTexture.pixelInset = rightRect;
        	yield return null;
    	}
		leftRect.center = leftOpenPos;
		leftDoor.guiTexture.pixelInset = leftRect;
		rightRect.center = rightOpenPos;
		rightDoor.guiTexture.pixelInset = rightRect;
		sceneStarting = false;
		if (OnOpen != null) OnOpen();
	}
	
	/// <summary>
	/// Raises OnClosing, moves this object to z -2, slides the doors from open to closed over the
	/// same 1 s, clears dontOpen and loads nextScreen.
	/// </summary>
	public IEnumerator CloseDoor (string nextScreen) {
		if (OnClosing != null) OnClosing();
		Vector3 pos = transform.position;
		pos.z = -2f;
		transform.position = pos;
        startTime = Time.realtimeSinceStartup;
		rightRect.center = rightOpenPos;
		rightDoor.guiTexture.pixelInset = rightRect;
		leftRect.center = leftOpenPos;
		leftDoor.guiTexture.pixelInset = leftRect;
		float distCovered = 0f;

    	while (distCovered < distance) {
        	distCovered = ((Time.realtimeSinceStartup - startTime) / openDuration) * distance;
        	float fracJourney = (Time.realtimeSinceStartup - startTime) / openDuration;

        	leftRect.center = Vector2.Lerp(leftOpenPos, leftClosedPos, fracJourney);
			leftDoor.guiTexture.pixelInset = leftRect;
			rightRect.center = Vector2.Lerp(rightOpenPos, rightClosedPos, fracJourney);
			rightDoor.guiTexture.pixelInset = rightRect;
        	yield return null;
    	}
		dontOpen = false;
		Application.LoadLevel (nextScreen);
	}
	
	/// <summary>
	/// Swaps both door textures as a pair; DoorStyle.green selects the gray textures.
	/// </summary>
	public void SetDoorColor (DoorStyle doorColor) {
		switch (doorColor) {
			case DoorStyle.blue:
				rightDoor.guiTexture.texture = blueRight;
				leftDoor.guiTexture.texture = blueLeft;
				break;
			case DoorStyle.green:
				rightDoor.guiTexture.texture = grayRight;
				leftDoor.guiTexture.texture = grayLeft;
				break;
			case DoorStyle.rainbow:
				rightDoor.guiTexture.texture = multiRight;
				leftDoor.guiTexture.texture = multiLeft;
				break;
		}
	}

	/// <summary>
	/// Lerps this object's GUI texture colour toward white by fadeSpeed times deltaTime each frame,
	/// closing a fixed share of the remaining gap, and loads nextLevel once alpha passes 0.95. At
	/// 60 fps with fadeSpeed 3.5 each frame covers about 5.8% of the gap, so starting from clear
	/// takes about 50 frames.
	/// </summary>
	IEnumerator FadeToWhite (string nextLevel) {

		while (guiTexture.color.a <= 0.95f) {
			guiTexture.color = Color.Lerp(guiTexture.color, Color.white, fadeSpeed*Time.deltaTime);
			yield return null;
		}
		Application.LoadLevel(nextLevel);
		
	}
	
	/// <summary>
	/// Once alpha is at 0.05 or below, clears and hides the texture and ends the starting state.
	/// </summary>
	void StartScene () {
		// Fade in
		if (guiTexture.color.a <= 0.05f) {
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	/// <summary>
	/// Ignored while sceneStarting is set, so a fade cannot begin before the doors have finished
	/// opening.
	/// </summary>
	public void EndScene (string nextLevel) {
		if (sceneStarting) return;
		guiTexture.enabled = true;
		StartCoroutine(FadeToWhite(nextLevel));
	}
}
