/*
 * Runs one round of the penguin answer game. Each problem's statement fades in near the top of the
 * screen, and penguins are shown one after another carrying the problem's answer options. A click
 * on a penguin is graded, recorded and followed by a correct or incorrect marker. SetupProblem,
 * FadeProblemIn, HandleClick and ShowAnswer form a cycle gated by acceptTouches, so only the first
 * click on each problem counts. After the fifth problem the scene calls GameControl's LoadNext,
 * unless the report card is due or a Doors.OnClosing event has turned that off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArcticeSceneController : MonoBehaviour {
	public PenguinItem penguin;
	public DynamicText problemText;
    public GameObject starEffect;
	public GameObject    correct;
    public GameObject    incorrect;
	public Progress		 progress;
	private float        fadeDuration = 0.75f;
    public ArrayList     leftEntries;
    public ArrayList     rightEntries;
    public PenguinItem[]  items;
    public AudioClip     right;
    public AudioClip     wrong;
    public ReportCard    reportCard;
	
    private GameObject   statusObj;
	/// <summary>
	/// Number of problems set up so far, raised in SetupProblem. ShowAnswer compares it with 5 to
	/// choose between posing another problem and moving on.
	/// </summary>
	private int			 count = 0;
    private Problem      currentProblem = null; 
    private Color        origColor;
    private int          itemIndex = 0;
    private int          answerIndex = 0;
    /// <summary>
    /// True only from the end of a problem's fade-in until the first click on that problem.
    /// </summary>
    private bool         acceptTouches = false;
    /// <summary>
    /// Cleared by DontLoadNext when Doors raises OnClosing, which makes ShowAnswer skip its
    /// LoadNext call.
    /// </summary>
    private bool         loadNext = true;

	// Use this for initialization
	void Start () {	
		origColor = problemText.color;
        // SetupProblem has to run before the penguins start, because StartPenguin reads
        // currentProblem.Answers on its first pass.
        SetupProblem();
        StartPenguins();
	}
    
    private void StartPenguins() {
        StartCoroutine(StartPenguin());
    }
	
	private IEnumerator FadeProblemIn () {

        float elapsed = 0;

        while (elapsed <= fadeDuration) {
            elapsed += Time.deltaTime;
            problemText.color.a = Mathf.Lerp(0, 1, elapsed/fadeDuration);
            yield return null;
        }

        // Clicks are ignored until here, that is, until the full 0.75 s fade-in has run.
        problemText.color.a = 1;
        acceptTouches = true;
	}
    
    private IEnumerator ShowAnswer(bool isCorrect) {
        problemText.text = currentProblem.ProblemStmt + " = " + currentProblem.CorrectAns; 
        progress.AddItem(isCorrect);

        // This local 0.5 s hides the 0.75 s field, so the marker fades faster than the problem
        // text does in FadeProblemIn.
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

        // Progress is saved once the marker is fully visible, before the 1.25 s hold.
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

        // The report card takes priority; otherwise a count below 5 poses another problem. For
        // example, after the fifth answer count is 5, so LoadNext runs unless DontLoadNext has
        // cleared loadNext.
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
    
    private void SetupProblem() {
        count++;
        currentProblem = GameControl.control.problemSet.GetNextProblem();
        // Viewport (0.5, 0.8) is centred horizontally and 80% of the way up the screen; z is then
        // forced to -2.
        Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector2(0.5F, 0.8F));
        pos.z = -2;

        problemText.size = 1.5F;
        problemText.transform.position = pos;
        problemText.text = currentProblem.ProblemStmt;

        StartCoroutine(FadeProblemIn());
    }
    
	public void HandleClick(PenguinItem item) {
		if (acceptTouches) {
            // Cleared first, so any further clicks are dropped until the next problem's fade-in
            // ends.
            acceptTouches = false;
            bool correct = currentProblem.IsCorrect(item.AnsText);

            if (correct) {
                Instantiate(starEffect, new Vector3(item.itemPos.position.x - 0.7F, item.itemPos.position.y + .5F, -29.5F), Quaternion.identity);    
                AudioSource.PlayClipAtPoint(right, Camera.main.transform.position);
                StartCoroutine(ShowAnswer(true));
            } else {
                AudioSource.PlayClipAtPoint(wrong, Camera.main.transform.position);
                StartCoroutine(ShowAnswer(false));
            }

            // StartCoroutine runs ShowAnswer up to its first yield before this line, so the
            // progress item is already added when the counts are raised.
            GameControl.control.IncrementProblemCounts(currentProblem.ProbType, correct);
        }
    }

    public void StartNextPenguin() {
        StartCoroutine(StartPenguin());
    }
    
    private IEnumerator StartPenguin() {

        // Waits until the next penguin in the ring is hidden before giving it a new answer.
        while (!items[itemIndex].Hidden) {
            yield return null;
        }

        items[itemIndex].AnsText = currentProblem.Answers[answerIndex];
        // Both indices wrap around and carry over between problems. For example, with 3 penguins
        // and 6 answers, the fourth penguin shown is items[0] carrying Answers[3].
        answerIndex = (answerIndex + 1) % currentProblem.Answers.Length;
        
        items[itemIndex].ShowItem();

        itemIndex = (itemIndex + 1) % items.Length;
        
        yield return new WaitForSeconds(1);
            
        // Starts itself again after a 1 s pause, so penguins keep appearing for as long as this
        // object runs coroutines.
        StartCoroutine(StartPenguin());
    }

    public void DontLoadNext() {
        loadNext = false;
    }
    
    void OnEnable() {
        Doors.OnClosing += DontLoadNext;
        PenguinItem.OnClicked += HandleClick;
    }

    /// <summary>
    /// Unsubscribing from the static events stops them from calling this controller while it is
    /// disabled.
    /// </summary>
    void OnDisable() {
        Doors.OnClosing -= DontLoadNext;
        PenguinItem.OnClicked -= HandleClick;
    }
}
