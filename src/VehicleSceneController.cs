/*
 * Runs a question screen where twelve vehicles carry answers across in two directions. Items 0 and
 * 1 are sent first, while items 2 to 11 wait in left and right queues. Each time a vehicle raises
 * OnStarted, the front vehicle of the same-direction queue is sent with the next answer, cycling
 * through the current problem's answers. A click on a vehicle is checked, shown and recorded.
 * acceptTouches allows one answer per problem, and count and loadNext decide between the next
 * problem, the next screen and the report card.
 */
using UnityEngine;
using System.Collections;
using System;

public class VehicleSceneController : MonoBehaviour {
	
	public enum DoorColor { gray, blue };
	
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

	public System.Collections.ArrayList leftEntries;
	public System.Collections.ArrayList rightEntries;

	public ReportCard reportCard;

	GameObject statusObj;
	
	VehicleItem[] items;
	
	int count;
	private Problem currentProblem;
	Color origColor;
	
	/// <summary>
	/// Next answer to hand out. SetupProblem does not reset it, so cycling carries on from its
	/// current position into the new problem's answers.
	/// </summary>
	int answerIndex;
	
	bool loadNext = true;

	float fadeDuration = 0.75f;
	/// <summary>
	/// Starts true, so the first problem accepts clicks while it is still fading in.
	/// </summary>
	bool acceptTouches = true;

	public AudioClip right;
	public AudioClip wrong;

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
		
		SetupProblem ();
		
		// SetupProblem must run first because StartCars reads currentProblem.Answers.
		StartCoroutine(StartCars());
	}
	
	IEnumerator StartCars()
	{
		// Even items 2 to 10 face and queue left, and odd items 3 to 11 face and queue right. Both
		// queues are filled before the coroutine's first yield, so they exist by the end of Start.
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
		
		// Items 0 and 1 take answers 0 and 1 and enter half a second apart. They are not queued,
		// so StartNextVehicle never resends them, and answerIndex leaves here at 2.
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
	
	IEnumerator ShowAnswer(bool isCorrect)
	{
        problemText.text = currentProblem.ProblemStmt + " = " + currentProblem.CorrectAns;

		progress.AddItem(isCorrect);

		// This 0.5 s local duration shadows the 0.75 s field used for the fade-in.
		float fadeDuration = 0.5f;
		float elapsedTime = 0.0f;

		statusObj = incorrect;

		if(isCorrect)
			statusObj = correct;

		SpriteRenderer sr = statusObj.GetComponent<SpriteRenderer>();

		Color matColor = sr.material.color;
		matColor.a = 0.0f;
		sr.material.color = matColor;
		
		statusObj.SetActive(true);

		while(elapsedTime < fadeDuration)
		{
			matColor.a = Mathf.Lerp(0f, 1f, elapsedTime/fadeDuration);
			sr.material.color = matColor;
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		
		GameControl.control.Save();
		yield return new WaitForSeconds(1.250f);

		elapsedTime = 0.0f;
		while(elapsedTime < fadeDuration)
		{
			matColor.a = Mathf.Lerp(1f, 0f, elapsedTime/fadeDuration);
			sr.material.color = matColor;
			problemText.color.a = Mathf.Lerp(1f, 0f, elapsedTime/fadeDuration);
			
			elapsedTime += Time.deltaTime;
			yield return null;
		}

		statusObj.SetActive(false);
		problemText.color.a = 0.0f;
		problemText.text = string.Empty;

		// HandleClick updated the counts about two seconds earlier, so this check sees the latest
		// totals. The fifth problem's answer loads the next screen unless Doors.OnClosing cleared
		// loadNext, in which case nothing follows.
		if(GameControl.control.SetComplete || GameControl.control.Expired())
		{
			//Problemset is complete. Display reportCard
			reportCard.ShowReport();
		}
		else if(count < 5 && !GameControl.control.SetComplete)
		{
			SetupProblem ();
		}
		//When there are questions left and the loadNext flag is set, go to the next screen in the sequence
		else if(loadNext && count == 5 && !GameControl.control.SetComplete)
		{
			GameControl.control.LoadNext();
		}
	}
	
	IEnumerator FadeProblemIn()
	{
		float elapsed = 0.0f;
		while(elapsed <= fadeDuration)
		{
			elapsed += Time.deltaTime;
			problemText.color.a = Mathf.Lerp(0f, 1f, elapsed/fadeDuration);
			yield return null;
		}
		// Pins alpha at exactly 1 after the loop.
		problemText.color.a = 1.0f;
		acceptTouches = true;
	}
	
	void SetupProblem()
	{
		count++;
		
		currentProblem = GameControl.control.problemSet.GetNextProblem();
		
		// Places the problem text at the centre, 83% up the screen, at z -2 and size 1.5.
		Vector3 problemVec = Camera.main.ViewportToWorldPoint(new Vector2(0.5f, 0.83f));
		problemVec.z = -2.0f;
        problemText.size = 1.50f;
		problemText.transform.position = problemVec;

		problemText.text = currentProblem.ProblemStmt;
		
		StartCoroutine(FadeProblemIn());
	}
	
	public void HandleClick(VehicleItem item)
	{
		if(acceptTouches)
		{
			acceptTouches = false;
			
			bool correctAnswer = currentProblem.IsCorrect(item.AnswerText);
			if(correctAnswer)
			{
				// Star at the vehicle's x and y, pulled forward to z -19.
				Instantiate(starEffect, new Vector3(item.transform.position.x, item.transform.position.y, -19.0f), Quaternion.identity);
				AudioSource.PlayClipAtPoint(right, Camera.main.transform.position);
				StartCoroutine(ShowAnswer(true));
			}
			else
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				StartCoroutine(ShowAnswer(false));
			}
			
			// This runs after ShowAnswer's first yield, so progress is recorded before these
			// counts.
			GameControl.control.IncrementProblemCounts(currentProblem.ProbType, correctAnswer);
		}
	}

	public void Arrived(VehicleItem car)
	{
	}

	public void StartNextCar(VehicleItem currentCar)
	{
		StartCoroutine(StartNextVehicle(currentCar));
	}

	public IEnumerator StartNextVehicle(VehicleItem currentCar)
	{
		// The next vehicle goes the same way as the one that just started.
		if(currentCar.FacingLeft)
		{
			// Waits a frame at a time while the queue is empty.
			while(leftEntries.Count == 0)
			{
				yield return null;
			}

			VehicleItem nextCar = (VehicleItem)leftEntries[0];
			// Removing the front and re-inserting it at the end rotates the queue: left
			// [2,4,6,8,10] sends item 2 and becomes [4,6,8,10,2].
			leftEntries.RemoveAt(0);
			leftEntries.TrimToSize();
			leftEntries.Insert(leftEntries.Count, nextCar);
			nextCar.AnswerText =  currentProblem.Answers[answerIndex];
			nextCar.GetComponent<Animator>().SetBool("enterLeft", true);
		}
		else
		{
			while(rightEntries.Count == 0)
			{
				yield return null;
			}

			VehicleItem nextCar = (VehicleItem)rightEntries[0];
			rightEntries.RemoveAt(0);
			rightEntries.TrimToSize();
			rightEntries.Insert(rightEntries.Count, nextCar);
			nextCar.AnswerText = currentProblem.Answers[answerIndex];
			nextCar.GetComponent<Animator>().SetBool("enterRight", true);
		}
		
		// Wraps around: with six answers, index 5 is followed by 0.
		answerIndex = (answerIndex + 1) % currentProblem.Answers.Length;
	}
	
	public void DontLoadNext()
	{
		loadNext = false;
	}
	
	void OnEnable()
	{
		// These events are static, so OnDisable removes the handlers and a disabled controller
		// stops getting vehicle clicks, starts and ends.
		Doors.OnClosing += DontLoadNext;
		VehicleItem.OnClicked += HandleClick;
		VehicleItem.OnStarted += StartNextCar;
		VehicleItem.OnEnded += Arrived;
	}
	
	void OnDisable()
	{
		Doors.OnClosing -= DontLoadNext;
		VehicleItem.OnClicked -= HandleClick;
		VehicleItem.OnStarted -= StartNextCar;
		VehicleItem.OnEnded -= Arrived;
	}
}
