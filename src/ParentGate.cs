/*
 * Shows a shape puzzle that must be solved before a store page opens. Initialize picks one of four
 * shapes, sizes the fonts and places eight GUITexture targets, two per shape, in a grid that suits
 * the screen. Update turns touch starts into target numbers 1 to 8 for SetSelection. Tapping both
 * targets of the picked shape sets GameControl.control.showLink and returns to the main menu. A
 * wrong shape or the same target twice shows "incorrect" and starts over after 1 s, and cancel
 * returns without setting the flag.
 */
using UnityEngine;
using System.Collections;

public class ParentGate : MonoBehaviour
{
	public GUISkin parentGateSkin;

	public GUITexture circle1;
	public GUITexture circle2;
	public GUITexture star1;
	public GUITexture star2;
	public GUITexture square1;
	public GUITexture sqaure2;
	public GUITexture triangle1;
	public GUITexture triangle2;
	public GUITexture cancelButton;

	private string introMsg = "To proceed to appstore touch both";
	private GUIStyle statusStyle;

	private Color[] myColors = new Color[] { Color.yellow, Color.black, Color.blue, Color.cyan };

	/// <summary>
	/// Only ever cleared, so once a portrait layout is chosen, later re-initialisations stay
	/// portrait.
	/// </summary>
	private bool isLandscape = true;
	/// <summary>
	/// The two targets chosen so far, -1 while unset, and reset on every Initialize.
	/// </summary>
	private int selection1 = -1;
	private int selection2 = -1;
	private int answer1 = -1;
	private int answer2 = -1;
	private int index;

	//GUI stuff
	private Rect inst;
	private Rect status;
	private Rect rect1;
	private Rect rect2;
	private Rect rect3;
	private Rect rect4;
	private Rect rect5;
	private Rect rect6;
	private Rect rect7;
	private Rect rect8;
	private Rect cancel;
	private float moveAmt;
	private bool showStatus;
	private Rect imgSize;
	private bool goBack;
	private string shapeName;
	private string statusString;

	void Start ()
	{
		Initialize ();
	}

	private void Initialize ()
	{
		showStatus = false;
		selection1 = -1;
		selection2 = -1;
		PickShape ();

		// For landscape, SetupLandscape overrides the label and box sizes set here.
		parentGateSkin.label.fontSize = Screen.width / 15;
		parentGateSkin.box.fontSize = Screen.width / 20;
		parentGateSkin.GetStyle ("redButton").fontSize = Screen.width / 15;
		parentGateSkin.GetStyle ("greenButton").fontSize = Screen.width / 15;

		if (Screen.height > Screen.width) {
			isLandscape = false;
		}

		if (isLandscape) {
			SetupLandscape ();
		} else {
			SetupPortrait ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//touch controls, selct which ones we're using, create 1 of 8 answers
		if (Input.touchCount > 0) {
			foreach (Touch t in Input.touches) {
				// Only touch starts count, and the checks run in order, so the first target hit
				// wins for each touch.
				if (t.phase == TouchPhase.Began) {
					if (circle1.HitTest (t.position)) {
						SetSelection (1);
					} else if (circle2.HitTest (t.position)) {
						SetSelection (2);
					} else if (star1.HitTest (t.position)) {
						SetSelection (3);
					} else if (star2.HitTest (t.position)) {
						SetSelection (4);
					} else if (square1.HitTest (t.position)) {
						SetSelection (5);
					}else if (sqaure2.HitTest (t.position)) {
						SetSelection (6);
					}else if (triangle1.HitTest (t.position)) {
						SetSelection (7);
					}else if (triangle2.HitTest (t.position)) {
						SetSelection (8);
					} else if (cancelButton.HitTest (t.position)) {
						// Removes the "buy" link set by MoreApps so it is not left stored after
						// cancelling.
						if (PlayerPrefs.HasKey ("ParentGateLink") && PlayerPrefs.GetString ("ParentGateLink").Equals ("buy")) {
							PlayerPrefs.DeleteKey ("ParentGateLink");
						}
						Application.LoadLevel (Tags.mainMenu);
					}
				}
			}
		}
	}

	void Awake()
	{
	}

	void SetupLandscape ()
	{
		parentGateSkin.label.fontSize = Screen.width / 25;
		parentGateSkin.box.fontSize = Screen.width / 25;

		// Lays out four columns: on 1920x1080, buttonSize is 216 and amountToMove is (1920 - 864)
		// / 6 = 176. The first column then starts at 264 and the fourth ends at 1656, leaving 264
		// on each side.
		float buttonSize = Screen.height / 5;
		float amountToMove = (Screen.width - buttonSize * 4) / 6;
		float xAmt = amountToMove * 1.5f;
		float yAmt = Screen.height * 0.5f;
		inst = new Rect (0, Screen.height * 0.1f, Screen.width, Screen.height * 0.2f);
		status = new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2, Screen.width / 4, Screen.height / 8);
		rect1 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect2 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect3 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect4 = new Rect (xAmt, yAmt, buttonSize, buttonSize);

		xAmt = amountToMove * 1.5f;
		// The second row lies a button plus half a gap lower in y; on a screen 1080 high that is
		// 540 - 304 = 236.
		yAmt -= (buttonSize + amountToMove / 2);
		rect5 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect6 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect7 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect8 = new Rect (xAmt, yAmt, buttonSize, buttonSize);

		cancel = new Rect (Screen.width / 2 - Screen.width / 12, Screen.height * 0.045f, Screen.width / 6, Screen.height / 12);
		AssignSpots ();
	}

	void SetupPortrait ()
	{
		// Lays out two columns of four rows: on 1080x1920, buttonSize is 216 and the gap is (1080
		// - 432) / 4 = 162. That puts the columns at 243 and 621, and each row steps 216 + 40.5
		// down from y 1056.
		float buttonSize = Screen.width / 5;
		float amountToMove = (Screen.width - buttonSize * 2) / 4;
		float xAmt = amountToMove * 1.5f;
		float yAmt = Screen.height * 0.55f;
		inst = new Rect (0, Screen.height * 0.15f, Screen.width, Screen.height * 0.25f);
		status = new Rect (Screen.width / 2 - Screen.width * 0.35f, Screen.height / 2, Screen.width * 0.7f, Screen.height / 10);
		rect1 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect2 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt = amountToMove * 1.5f;
		yAmt -= (amountToMove / 4 + buttonSize);
		rect3 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect4 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt = amountToMove * 1.5f;
		yAmt -= (amountToMove / 4 + buttonSize);
		rect5 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect6 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt = amountToMove * 1.5f;
		yAmt -= (amountToMove / 4 + buttonSize);
		rect7 = new Rect (xAmt, yAmt, buttonSize, buttonSize);
		xAmt += amountToMove + buttonSize;
		rect8 = new Rect (xAmt, yAmt, buttonSize, buttonSize);

		cancel = new Rect (Screen.width / 2 - Screen.width / 12, Screen.height * 0.045f, Screen.width / 6, Screen.height / 12);
		AssignSpots ();
	}

	void AssignSpots ()
	{
		// The fixed mapping puts one target of each pair in each landscape row, so no pair sits
		// side by side.
		circle1.pixelInset = rect7;
		circle2.pixelInset = rect4;
		square1.pixelInset = rect5;
		sqaure2.pixelInset = rect2;
		star1.pixelInset = rect6;
		star2.pixelInset = rect1;
		triangle1.pixelInset = rect8;
		triangle2.pixelInset = rect3;
		cancelButton.pixelInset = cancel;
	}

	void PickShape ()
	{
		// Range with int bounds excludes the upper one, so picked is 1 to 4, each naming the
		// target numbers used in Update.
		int picked = Random.Range (1, 5);
		switch (picked) {
		case 1:
			answer1 = 1;
			answer2 = 2;
			shapeName = "circles";
			break;
		case 2:
			answer1 = 3;
			answer2 = 4;
			shapeName = "stars";
			break;
		case 3:
			answer1 = 5;
			answer2 = 6;
			shapeName = "squares";
			break;
		case 4:
			answer1 = 7;
			answer2 = 8;
			shapeName = "triangles";
			break;
		}
		introMsg = "Tap both " + shapeName + " to enter AppStore";
	}

	
	IEnumerator WrongAnswer ()
	{
		statusString = "incorrect";
		status.width = Screen.width / 3f;
		status.center = new Vector2(Screen.width / 2, Screen.height / 2);
		statusStyle = parentGateSkin.GetStyle ("redButton");
		showStatus = true;
		// The "incorrect" box stays for 1 s before Initialize picks a new shape and clears both
		// selections.
		yield return new WaitForSeconds (1f);
		Initialize ();
	}

	IEnumerator RightAnswer ()
	{
		statusString = "correct";
		status.width = Screen.width/4;
		statusStyle = parentGateSkin.GetStyle ("greenButton");
		showStatus = true;
		// Read by MainMenu after the reload, which then opens the stored link.
		GameControl.control.showLink = true;

		Application.LoadLevel (Tags.mainMenu);
		yield return null;
	}

	void SetSelection (int num)
	{
		// Any target outside the picked pair fails at once, even as the first tap.
		if (num != answer1 && num != answer2) {
			//wrong answer
			StartCoroutine (WrongAnswer ());
			return;
		} else {
			if (selection1 == -1) {
				selection1 = num;
			} else if (selection2 == -1) {
				selection2 = num;
			}
		}
	
		if (selection1 != -1 && selection2 != -1) {
			// The same target tapped twice fills both slots with one number and counts as wrong.
			if (selection1 == selection2) {
				//wrong number
				StartCoroutine (WrongAnswer ());
			} else {
				//right numbers
				StartCoroutine (RightAnswer ());
			}
		}
	}

	void OnGUI ()
	{
		GUI.Label (inst, introMsg, parentGateSkin.label);

		if (showStatus) {
			GUI.Box (status, statusString, statusStyle);
		}
	}
}
