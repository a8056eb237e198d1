/*
 * Runs one round of the bird game. Doors open one at a time in a fresh random order for each
 * problem, and each reveals a bird labelled with the next answer option. FadeProblemIn opens the
 * first door, and each BirdDoor.OnDoorClosed calls OpenNext for the next one while acceptTouches
 * is still set. A click clears acceptTouches, which stops the door chain. ShowAnswer then grades
 * and records the answer, and either poses another problem, shows the report card or, after five
 * problems, loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class BirdSceneController : MonoBehaviour {

	public BirdDoor[] doors;
    public DynamicText problemText;
    public GameObject starEffect;
    public GameObject    correct;
    public GameObject    incorrect;
    public Progress      progress;
    public AudioClip     song;
    public AudioClip     right;
    public AudioClip     wrong;
    public ReportCard    reportCard;
     
    /// <summary>
    /// openOrder[k] holds the index of the door opened k-th. index walks through it and is not
    /// reset between problems.
    /// </summary>
    private int[]        openOrder;
    private int          index = 0;
    private int          ansIndex = 0; 
    private int          count = 0;
    private bool         acceptTouches = false;
    private Problem      currentProblem = null; 
    private Color        origColor;
    private GameObject   statusObj;
    private float         fadeDuration = 0.75F; 
    private bool         loadNext = true;

	void Start () {	
        origColor = problemText.color;
        SetupProblem(); 
	}

    private void SetupProblem() {
        
        openOrder = new int[doors.Length];

        for (int i = 0; i < openOrder.Length; i++) {
            openOrder[i] = -1; 
        }

        // Puts each door number i into a random empty slot, redrawing when the slot is taken,
        // which builds a permutation. For example, with 3 doors, draws of 2, then 2 and 0, then 1
        // give {1, 2, 0}.
        for (int i = 0; i < openOrder.Length; i++) {
            // pick a spot in openOrder
            int openIdx = UnityEngine.Random.Range(0, openOrder.Length);

            // while the spot just picked is occupied, pick another
            while (openOrder[openIdx] != -1)
            openIdx = UnityEngine.Random.Range(0, openOrder.Length);

            openOrder[openIdx] = i;
        }

        count++;

        // Progress is saved here as well as in ShowAnswer, before the next problem is fetched.
        GameControl.control.Save();
        currentProblem = GameControl.control.problemSet.GetNextProblem();

        Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector2(0.5F, 0.82F));
        pos.z = -2;

        problemText.size = 1.5F;
        problemText.transform.position = pos;
        problemText.text = currentProblem.ProblemStmt;

        StartCoroutine(FadeProblemIn());
    }

    private IEnumerator FadeProblemIn () {

        float elapsed = 0;

        while (elapsed <= fadeDuration) {
        elapsed += Time.deltaTime;
        problemText.color.a = Mathf.Lerp(0, 1, elapsed/fadeDuration);
        yield return null;
        }

        problemText.color.a = 1;
        acceptTouches = true;
        // Opens the first door; every later door is opened from OnDoorClosed.
        OpenNext();
    }

    private IEnumerator FadeProblemOut () {

        float elapsed = 0;
        
        while (elapsed <= fadeDuration) {
            elapsed += Time.deltaTime;
            problemText.color.a = Mathf.Lerp(1, 0, elapsed/fadeDuration);
            yield return null;
        }

        problemText.color.a = 0;
        problemText.text = string.Empty;

        // Same continuation as the end of ShowAnswer, but without the report-card check or the
        // loadNext flag.
        if (count < 5 && !GameControl.control.SetComplete)
            SetupProblem();
        else if (count == 5 && !GameControl.control.SetComplete)
            GameControl.control.LoadNext();
    }

    public void HandleClick(Bird item) {
        if (acceptTouches) {
            acceptTouches = false;
            // Graded against the bird's myValue, which BirdDoor.BirdText set when its door opened.
            bool correct = currentProblem.IsCorrect(item.myValue);       
            
            if (correct) {
                // The star appears at the clicked bird's x and y, at z -19.
                Instantiate(starEffect, new Vector3(item.transform.position.x, item.transform.position.y, -19F), Quaternion.identity);    
                AudioSource.PlayClipAtPoint(right, Camera.main.transform.position);
                StartCoroutine(ShowAnswer(true));
            } else {
                AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                StartCoroutine(ShowAnswer(false));
            }

            GameControl.control.IncrementProblemCounts(currentProblem.ProbType, correct);
        }
    }
   
    private IEnumerator ShowAnswer(bool isCorrect) {
        problemText.text = currentProblem.ProblemStmt + " = " + currentProblem.CorrectAns; 
        progress.AddItem(isCorrect);
        
        float fadeDuration = 0.5F; 
        float elapsedTime = 0;

        statusObj = incorrect;

        if (isCorrect) {
        statusObj = correct;
        }

        SpriteRenderer sr = statusObj.GetComponent("SpriteRenderer") as SpriteRenderer;
        Color matColor = sr.material.color;
        matColor.a = 0;
        sr.material.color = matColor;
        statusObj.SetActive(true);

        while (elapsedTime < fadeDuration) {
            matColor.a = Mathf.Lerp(0, 1, elapsedTime/fadeDuration);
            sr.material.color = matColor;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        GameControl.control.Save();

        yield return new WaitForSeconds(1.25F);

        // fade out
        elapsedTime = 0;

        while (elapsedTime < fadeDuration) {
        matColor.a = Mathf.Lerp(1, 0, elapsedTime/fadeDuration);
        sr.material.color = matColor;
        problemText.color.a = Mathf.Lerp(1, 0, elapsedTime/fadeDuration);
        elapsedTime += Time.deltaTime;
        yield return null;
        }

        statusObj.SetActive(false);
        problemText.color.a = 0;
        problemText.text = string.Empty;

        // The report card takes priority. Otherwise a count below 5 poses another problem, and at
        // exactly 5 LoadNext runs only if no Doors.OnClosing event has cleared loadNext.
        if (GameControl.control.SetComplete || GameControl.control.Expired()) {
            reportCard.ShowReport();
        }
        else if (count < 5 && !GameControl.control.SetComplete)
            SetupProblem();
        else 
        { 
            if (loadNext && count == 5 && !GameControl.control.SetComplete)
                GameControl.control.LoadNext();
        }
    }

	/// <summary>
	/// Does nothing once a click has cleared acceptTouches, so the chain waits for the next
	/// fade-in. For example, with openOrder {2, 0, 3, 1}, successive calls open doors 2, 0, 3 and
	/// 1, then door 2 again, each with the next answer in turn.
	/// </summary>
	public void OpenNext () {

        if (acceptTouches) {
            doors[openOrder[index]].BirdText = currentProblem.Answers[ansIndex];

            doors[openOrder[index]].Open();
            index    = (index    + 1) % openOrder.Length;
            ansIndex = (ansIndex + 1) % currentProblem.Answers.Length;
        } 
    }

    public void DontLoadNext() {
        loadNext = false;
    }

    /// <summary>
    /// Closing doors drive OpenNext, bird clicks drive HandleClick, and Doors.OnClosing turns off
    /// the automatic LoadNext.
    /// </summary>
    void OnEnable() {
        Doors.OnClosing  += DontLoadNext;
        BirdDoor.OnDoorClosed += OpenNext; 
        Bird.OnClicked += HandleClick;
    }

    void OnDisable() {
        Doors.OnClosing  -= DontLoadNext;
        BirdDoor.OnDoorClosed -= OpenNext;
        Bird.OnClicked -= HandleClick;
    }
}
