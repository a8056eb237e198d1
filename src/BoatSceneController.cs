/*
 * Runs one quiz round in the boat scene: twelve vehicles shuttle between a left and a right queue,
 * each carrying one answer choice, and tapping one scores the current problem. Start fills the
 * items array, shows the first problem and starts StartCars, which queues ten vehicles and sends
 * the first two in from opposite sides. Vehicle events drive the rest: OnStarted has
 * StartNextVehicle send in the next queued vehicle on the same side with the next answer in
 * rotation, OnEnded requeues the arriving vehicle in the opposite list, and OnClicked scores the
 * tap. ShowAnswer records the result, fades a status sprite, then shows the report card, sets up
 * another problem, or loads the next scene after five problems.
 */
using UnityEngine;
using System.Collections;

public class BoatSceneController : MonoBehaviour {
	
	/// <summary>
	/// Twelve inspector slots, copied into items in Start so the queue code can address them by
	/// index.
	/// </summary>
	public VehicleItem item1;
	public VehicleItem item2;
	public VehicleItem item3;
	public VehicleItem item4;
	public VehicleItem item5;
	public VehicleItem item6;
	public VehicleItem item7;
	public VehicleItem item8;
	public VehicleItem item9;
	public VehicleItem item10;
	public VehicleItem item11;
	public VehicleItem item12;
	public DynamicText problemText;
	public ParticleSystem starEffect;
	public GameObject correct;
	public GameObject incorrect;
	public Progress progress;
	/// <summary>
	/// Vehicles with FacingLeft set, waiting to enter with "enterLeft"; StartNextVehicle takes from
	/// the front and Arrived appends at the back.
	/// </summary>
	public ArrayList leftEntries;
	public ArrayList rightEntries;
	public ReportCard reportCard;
	public Doors.DoorStyle doorColor;
	public AudioClip right;
	public AudioClip wrong;
	
	private GameObject statusObj;
	private VehicleItem[] items;
	/// <summary>
	/// Problems set up in this scene; SetupProblem increments it and ShowAnswer compares it with 5.
	/// </summary>
	private int count;
	private Problem currentProblem;
	private Color origColor;
	/// <summary>
	/// Fade length for FadeProblemIn; ShowAnswer declares its own local 0.5 s value of the same
	/// name.
	/// </summary>
	private float fadeDuration = 0.75f;
	/// <summary>
	/// Index into currentProblem.Answers for the next vehicle to enter. StartCars advances it twice
	/// without wrapping, and StartNextVehicle wraps it by the answer count, so with 4 answers it
	/// runs 2, 3, 0, 1, 2. It is not reset when a new problem is set up, so the rotation continues
	/// into the next problem.
	/// </summary>
	private int answerIndex;
	/// <summary>
	/// Gate for HandleClick: cleared by the first tap and set again only when FadeProblemIn
	/// finishes, so one tap is scored per problem.
	/// </summary>
	private bool acceptTouches = true;
	
	public enum DoorColor {gray, blue};

	// Use this for initialization
	void Start () {
		items = new VehicleItem[12];
		items[0] = item1;
		items[1] = item2;
		items[2] = item3;
		items[3] = item4;
		items[4] = item5;
		items[5] = item6;
		items[6] = item7;
		items[7] = item8;
		items[8] = item9;
		items[9] = item10;
		items[10] = item11;
		items[11] = item12;
		origColor = problemText.color;
		// SetupProblem must run before StartCars, because StartCars reads currentProblem.Answers.
		SetupProblem();
		StartCoroutine(StartCars());
	}
	
	/// <summary>
	/// Even indexes 2 to 10 face left and join leftEntries, odd indexes 3 to 11 face right and join
	/// rightEntries. Vehicle 0 then enters from the left and, half a second later, vehicle 1 from
	/// the right, each taking the next answer.
	/// </summary>
	IEnumerator StartCars() {
		leftEntries = new ArrayList();
		rightEntries = new ArrayList();
		items[2].FacingLeft = true;
		leftEntries.Add(items[2]);
		items[3].FacingLeft = false;
		rightEntries.Add(items[3]);

		items[4].FacingLeft = true;
		leftEntries.Add(items[4]);
		items[5].FacingLeft = false;
		rightEntries.Add(items[5]);
		
		items[6].FacingLeft = true;
		leftEntries.Add(items[6]);
		items[7].FacingLeft = false;
		rightEntries.Add(items[7]);
		
		items[8].FacingLeft = true;
		leftEntries.Add(items[8]);
		items[9].FacingLeft = false;
		rightEntries.Add(items[9]);
		
		items[10].FacingLeft = true;
		leftEntries.Add(items[10]);
		items[11].FacingLeft = false;
		rightEntries.Add(items[11]);
		
		items[0].FacingLeft = true;
		items[0].AnswerText = currentProblem.Answers[answerIndex];
		answerIndex++;
		items[0].GetComponent<Animator>().SetBool("enterLeft", true);
		yield return new WaitForSeconds(0.5f);
		items[1].FacingLeft = false;
		items[1].AnswerText = currentProblem.Answers[answerIndex];
		answerIndex++;
		items[1].GetComponent<Animator>().SetBool("enterRight", true);
	}
	
	/// <summary>
	/// Shows the full equation, records the result in progress, fades the correct or incorrect
	/// sprite in over 0.5 s, saves, holds 1.25 s, then fades the sprite and the problem text out
	/// together before choosing what comes next.
	/// </summary>
	IEnumerator ShowAnswer (bool isCorrect) {
		problemText.text = currentProblem.ProblemStmt + " = " + currentProblem.CorrectAns;
		progress.AddItem(isCorrect);
		float fadeDuration = 0.5f;
		float elapsedTime = 0f;
		statusObj = incorrect;
		if (isCorrect) statusObj = correct;
		SpriteRenderer sr = statusObj.GetComponent<SpriteRenderer>();
		Color matColor = sr.material.color;
		matColor.a = 0f;
		sr.material.color = matColor;
		statusObj.SetActive(true);
		while (elapsedTime < fadeDuration) {
			matColor.a = Mathf.Lerp(0f, 1f, elapsedTime / fadeDuration);
			sr.material.color = matColor;
			elapsedTime += Time.deltaTime;
			yield return null;
		}

		// By now HandleClick has updated the counts: the coroutine's first yield returns control
		// before HandleClick calls IncrementProblemCounts, so the saved results include this
		// answer.
		GameControl.control.Save();
		yield return new WaitForSeconds(1.25f);
		elapsedTime = 0f;
		while (elapsedTime < fadeDuration) {
			matColor.a = Mathf.Lerp(1f, 0f, elapsedTime / fadeDuration);
			sr.material.color = matColor;
			problemText.color.a = Mathf.Lerp(1f, 0f, elapsedTime / fadeDuration);
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		statusObj.SetActive(false);
		problemText.color.a = 0f;
		problemText.text = string.Empty;
		
		// A full set or an expired trial always shows the report card first; otherwise up to five
		// problems run in this scene before moving to the next one.
		if (GameControl.control.SetComplete || GameControl.control.Expired()) {
			reportCard.ShowReport();
		}
		else if (count < 5 && !GameControl.control.SetComplete) {
			SetupProblem();
			
		}
		else if (count == 5 && !GameControl.control.SetComplete) GameControl.control.LoadNext();
	}
	
	/// <summary>
	/// Raises the problem text's alpha from 0 to 1 over 0.75 s, sets it to exactly 1, then reopens
	/// taps. elapsed is advanced before the lerp, so the last frame's fraction can pass 1, which
	/// Mathf.Lerp clamps.
	/// </summary>
	IEnumerator FadeProblemIn() {
		float elapsed = 0f;
		while (elapsed <= fadeDuration) {
			elapsed += Time.deltaTime;
			problemText.color.a = Mathf.Lerp(0f, 1f, elapsed/fadeDuration);
			yield return null;
		}
		
		problemText.color.a = 1f;
		acceptTouches = true;
	}
	
	/// <summary>
	/// Counts the problem, takes the next one from the shared problem set, places its text at 83%
	/// of the viewport height at z -2, and fades it in. Vehicles already on screen keep their old
	/// answers until they next enter.
	/// </summary>
	void SetupProblem () {
		count++;
		currentProblem = GameControl.control.problemSet.GetNextProblem();
		Vector3 worldPos = Camera.main.ViewportToWorldPoint(new Vector2(0.5f, 0.83f));
		worldPos.z = -2f;
		problemText.size = 1.5f;
		problemText.transform.position = worldPos;
		problemText.text = currentProblem.ProblemStmt;
		StartCoroutine(FadeProblemIn());
	}
	
	/// <summary>
	/// Called through VehicleItem.OnClicked. Checks the tapped vehicle's answer, plays a star
	/// effect and the right sound or the wrong sound, starts ShowAnswer, then records the attempt
	/// under the problem's type.
	/// </summary>
	public void HandleClick (VehicleItem item) {
		if (acceptTouches) {
			acceptTouches = false;
			bool correct = currentProblem.IsCorrect(item.AnswerText);
			if (correct) {
				// The star spawns at the vehicle's x and y but at z -19.
				Instantiate(starEffect, new Vector3(item.transform.position.x, item.transform.position.y, -19f), Quaternion.identity);
				AudioSource.PlayClipAtPoint(right,Camera.main.transform.position);
				StartCoroutine(ShowAnswer(true));
			}
			else {

				AudioSource.PlayClipAtPoint(wrong,Camera.main.transform.position);
				StartCoroutine(ShowAnswer(false));
			}
			GameControl.control.IncrementProblemCounts(currentProblem.ProbType, correct);
		}
	}

	/// <summary>
	/// Called through OnEnded. Flips the arriving vehicle's direction and queues it in the list for
	/// its new direction, so a left-facing vehicle joins rightEntries facing right.
	/// </summary>
	public void Arrived (VehicleItem car) {
		if (car.FacingLeft) {
			car.FacingLeft = false;
			rightEntries.Add(car);
		}
		else {
			car.FacingLeft = true;
			leftEntries.Add(car);
		}
	}
	
	public void StartNextCar (VehicleItem currentCar) {
		StartCoroutine(StartNextVehicle(currentCar));
	}

	/// <summary>
	/// Waits frame by frame until the queue matching the starting vehicle's direction has an entry,
	/// then sends its head in with the answer at answerIndex and advances the index modulo the
	/// answer count. TrimToSize only shrinks the list's spare capacity.
	/// </summary>
	public IEnumerator StartNextVehicle (VehicleItem currentCar) {
		if (currentCar.FacingLeft) {
			while (leftEntries.Count == 0) yield return null;
			
			VehicleItem nextCar = (VehicleItem)leftEntries[0];
			leftEntries.RemoveAt(0);
			leftEntries.TrimToSize();
			nextCar.AnswerText = currentProblem.Answers[answerIndex];
			nextCar.GetComponent<Animator>().SetBool("enterLeft", true);
		}
		else {
			while (rightEntries.Count == 0) yield return null;

			VehicleItem nextCar = (VehicleItem)rightEntries[0];
			rightEntries.RemoveAt(0);
			rightEntries.TrimToSize();
			nextCar.AnswerText = currentProblem.Answers[answerIndex];
			nextCar.GetComponent<Animator>().SetBool("enterRight", true);			
		}
		
		answerIndex = (answerIndex+1)%currentProblem.Answers.Length;
	}
	
	
	
	public void SetDoorColor () {
		Doors.doors.SetDoorColor(doorColor);
	}
	
	/// <summary>
	/// Each subscription is removed in OnDisable, so the static events stop calling this controller
	/// once it is disabled.
	/// </summary>
	void OnEnable () {
		Doors.OnOpen += SetDoorColor;
    	VehicleItem.OnClicked += HandleClick;
		VehicleItem.OnStarted += StartNextCar;
    	VehicleItem.OnEnded += Arrived;
	}
	
	void OnDisable () {
		Doors.OnOpen -= SetDoorColor;
		VehicleItem.OnClicked -= HandleClick;
		VehicleItem.OnStarted -= StartNextCar;
        VehicleItem.OnEnded -= Arrived;
		
	}
}
