/*
 * Runs a question screen: each problem's answers go to six AnimatedItem objects, and a click on
 * one is checked, marked right or wrong and recorded. After a fixed pause the next problem, the
 * next screen or the report card follows. Clicks arrive through the static AnimatedItem.OnClicked
 * event, and acceptTouches lets only one answer count per problem, reopening once the next problem
 * has faded in. count tracks how many problems this screen has shown, and Doors.OnClosing clears
 * loadNext so the screen does not move on.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Drives one problem screen with six animated answer items; five problems per screen, then the next
/// screen, or the report card when the set ends.
/// </summary>
public class SceneController : MonoBehaviour
{
	public AnimatedItem item1;
	public AnimatedItem item2;
	public AnimatedItem item3;
	public AnimatedItem item4;
	public AnimatedItem item5;
	public AnimatedItem item6;
	
	public DynamicText problemText;
	public GameObject starEffect;
	public GameObject correct;
	public GameObject incorrect;
	public Progress progress;

	public AudioClip right;
	public AudioClip wrong;

	public ReportCard reportCard;

	private float fadeDuration = 0.5f;
	/// <summary>
	/// False until FadeProblemIn finishes, so clicks during the first fade-in are ignored.
	/// </summary>
	private bool acceptTouches;
	private GameObject statusObj;
	private bool loadNext = true;
	
	/// <summary>
	/// Holds item1 to item6 in order. Start also writes each item's index, so SetupProblem can map
	/// item i to Answers[i], which needs at least six answers.
	/// </summary>
	AnimatedItem[] items;

	/// <summary>
	/// Problems set up on this screen. SetupProblem raises it, so the first problem makes it 1 and
	/// the fifth makes it 5.
	/// </summary>
	int count;
	private Problem currentProblem;
	Color origColor;

	// Use this for initialization
	void Start () {
		items = new AnimatedItem[6];
		items[0] = item1;
		items[1] = item2;
		items[2] = item3;
		items[3] = item4;
		items[4] = item5;
		items[5] = item6;

		origColor = problemText.color;

		for(int i = 0; i < items.Length; i++)
		{
			items[i].index = i;
		}

		// SetupProblem runs first, so each item has its answer requested before its show coroutine
		// starts.
		SetupProblem ();

		foreach(AnimatedItem item in items)
		{
			StartCoroutine(item.ShowItem());
		}
	}
	
	IEnumerator FadeProblemIn()
	{
		float elapsed = 0.0f;
		while(elapsed < fadeDuration)
		{
			elapsed += Time.deltaTime;
			// Color.Lerp clamps its factor, so an overshoot on the last frame still ends at
			// origColor. With 0.1 s frames the text reaches 20%, then 40% of full colour, and so
			// on.
			problemText.color = Color.Lerp(Color.clear, origColor, elapsed/fadeDuration);
			yield return null;
		}
		acceptTouches = true;
	}
	
	/// <summary>
	/// Uses its own local 0.5 s duration, separate from the field. The status sprite fades in over
	/// 0.5 s, progress is saved, a 1.25 s hold follows, then the sprite and problem text fade out
	/// over 0.5 s, and only then is the next step chosen.
	/// </summary>
	IEnumerator ShowAnswer(bool isCorrect)
	{
		problemText.text = currentProblem.ProblemStmt + " = " + currentProblem.CorrectAns;
		
		progress.AddItem(isCorrect);
		
		float fadeDuration = 0.5f;
		float elapsedTime = 0.0f;
		
		statusObj = incorrect;
		
		if(isCorrect)
			statusObj = correct;
		
		SpriteRenderer sr = statusObj.GetComponent<SpriteRenderer>();
		
		// Alpha is zeroed before SetActive so the sprite does not appear at full opacity for a
		// frame.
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
		
		// This runs about two seconds after the click, when HandleClick has already updated the
		// counts. Start makes count 1 and four more setups make it 5, so the fifth answer goes to
		// LoadNext. If Doors.OnClosing cleared loadNext, none of the branches run.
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
	
	void SetupProblem()
	{
		count++;
		
		currentProblem = GameControl.control.problemSet.GetNextProblem();
		
		// Places the problem text at the horizontal centre, 80% up the screen, at z -2.
		Vector3 problemVec = Camera.main.ViewportToWorldPoint(new Vector2(0.5f, 0.8f));
		problemVec.z = -2.0f;
		problemText.transform.position = problemVec;

		problemText.text = currentProblem.ProblemStmt;

		for(int i = 0; i < items.Length; i++)
		{
			items[i].RequestAnsUpdate(currentProblem.Answers[items[i].index]);
		}
		
		StartCoroutine(FadeProblemIn());
	}
	
	public void HandleClick(AnimatedItem item)
	{
		if(acceptTouches)
		{
			// Cleared at once so a second click before ShowAnswer finishes cannot score again.
			acceptTouches = false;

			bool correctAnswer = currentProblem.IsCorrect(item.GetAnswer());
			if(correctAnswer)
			{
				// Sub items get the star at their collider's center. Others get it at their
				// position shifted 8.5 units toward lower z.
				if(item.itemType == AnimatedItem.ItemType.sub)
				{
					Instantiate(starEffect, item.GetComponent<BoxCollider2D>().center, Quaternion.identity);
				}
				else
				{
					Instantiate (starEffect, new Vector3(item.transform.position.x, item.transform.position.y, item.transform.position.z - 8.5f), Quaternion.identity);
				}
				AudioSource.PlayClipAtPoint(right, Camera.main.transform.position);
				StartCoroutine(ShowAnswer(true));
			}
			else
			{
				AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
				StartCoroutine(ShowAnswer(false));
			}
			
			// This runs after ShowAnswer has reached its first yield, so progress is added first
			// and the counts second.
			GameControl.control.IncrementProblemCounts(currentProblem.ProbType, correctAnswer);
		}
	}
	
	public void DontLoadNext()
	{
		loadNext = false;
	}
	
	void OnEnable()
	{
		// The events are static, so OnDisable removes the handlers to keep a disabled controller
		// from receiving them.
		Doors.OnClosing += DontLoadNext;
		AnimatedItem.OnClicked += HandleClick;
	}
	
	void OnDisable()
	{
		Doors.OnClosing -= DontLoadNext;
		AnimatedItem.OnClicked -= HandleClick;
	}
}
