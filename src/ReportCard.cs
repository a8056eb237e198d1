/*
 * Shows a fading overlay with per-operation attempt and correct counts read from
 * GameControl.control.results. ShowReport or ShowLastReport records whether the main menu loads
 * afterwards, then SetupLayout raises OnShowing, creates the texts on the first show, refreshes
 * their values and starts FadeIn. FadeIn ramps everything to full opacity over 0.75 seconds and
 * enables the collider, so a tap can close the card. After 12 more seconds it starts FadeOut,
 * unless a newer show has begun. FadeOut ramps back to zero, raises OnDone, resets the guards so
 * the card can show again, and may load the main menu.
 */
using UnityEngine;
using System.Collections;

public class ReportCard : MonoBehaviour {

    public delegate void Showing();

    /// <summary>
    /// Static, so listeners such as the play and rate buttons hear every card's show; raised at the
    /// start of SetupLayout, before any fading.
    /// </summary>
    public static event Showing OnShowing;

    public delegate void Done();

    /// <summary>
    /// Raised at the end of FadeOut, after everything is transparent and the collider is off, and
    /// before any main menu load.
    /// </summary>
    public static event Done OnDone;

    /// <summary>
    /// Cleared when FadeIn finishes and set as FadeOut begins, so only the first FadeOut after a
    /// show does its work.
    /// </summary>
    public bool faded = false;


    // gui item
    public DynamicText textTemplate;

    /// <summary>
    /// Sprite backdrop; its object is inactive from Start until FadeIn activates it, and FadeOut
    /// only makes it transparent.
    /// </summary>
    public GameObject reportBG;

    /// <summary>
    /// Optional; every use is guarded by a null check, so the card works without it.
    /// </summary>
    public SpriteRenderer haze;

    /// <summary>
    /// Created from textTemplate on the first show and reused afterwards; FadeIn and FadeOut touch
    /// all seventeen texts without null checks.
    /// </summary>
    DynamicText attempted;
    DynamicText correct;

    DynamicText addition;
    DynamicText addAttempts;
    DynamicText addCorrects;

    DynamicText subtraction;
    DynamicText subAttempts;
    DynamicText subCorrects;

    DynamicText multiplication;
    DynamicText multAttempts;
    DynamicText multCorrects;

    DynamicText division;
    DynamicText divAttempts;
    DynamicText divCorrects;

    DynamicText total;
    DynamicText totalAttempts;
    DynamicText totalCorrects;

    /// <summary>
    /// True after ShowReport, false after ShowLastReport; read once FadeOut ends.
    /// </summary>
    bool loadMainMenu = false;

    /// <summary>
    /// Counts the fade-ins, so that only the timer of the latest show closes the card.
    /// </summary>
    int shows = 0;

	// Use this for initialization
	void Start () {

        // Hides the backdrop and haze until the first FadeIn and keeps the collider off, so a tap
        // cannot start FadeOut on a card that was never shown.
        reportBG.gameObject.SetActive(false);

        if (haze != null) haze.gameObject.SetActive(false);

        GetComponent<CircleCollider2D>().enabled = false;

	}

    public void ShowReport() {

        // Set even when SetupLayout returns early because a card is already up, so the latest call
        // decides what follows the fade-out.
        loadMainMenu = true;

        SetupLayout();

    }

    public void ShowLastReport() {

        loadMainMenu = false;

        SetupLayout();

    }

    /// <summary>
    /// True from SetupLayout until the end of FadeOut, so a show request in that time does not
    /// rebuild the layout or restart the fade.
    /// </summary>
    bool initialized = false;

    private void SetupLayout() {

        if (!initialized) {

            initialized = true;

            // Raised first, so listening buttons stop taking input before the card appears.
            if (OnShowing != null) OnShowing();

            // Color is a struct, so the copy is edited and written back; the backdrop is made
            // transparent before it is enabled, so it shows nothing until FadeIn raises the alpha.
            Color newColor = reportBG.GetComponent<SpriteRenderer>().material.color;
            newColor.a = 0;
            reportBG.GetComponent<SpriteRenderer>().material.color = newColor;

            reportBG.GetComponent<SpriteRenderer>().enabled = true;


            if (haze != null) {
                Color hazeColor = haze.material.color;
                hazeColor.a = 0;
                haze.material.color = hazeColor;

                haze.enabled = true;
            }

            // Layout in world units: value columns at x 0.5 and 3, row labels right-anchored at x
            // -1.0 (0.5 minus xOffsetLeft), and rows from 2.3 for the headers down to -2.1 for the
            // totals.
            float firstColumn = 0.5f;

            float secondColumn = 3;

            float firstRow = 2.3f;

            float secondRow = 1.3f;

            float thirdRow = 0.5f;

            float fourthRow = -0.3f;

            float fifthRow = -1.1f;

            float sixthRow = -2.1f;

            // Headers sit at z -3 and every other text at z -4.5.
            float headerZ = -3f;

            float positionZ = -4.5f;

            float xOffsetLeft = 1.5f;

            // Instantiate copies the template's field values, so clearing its alpha makes new
            // copies start transparent; each text is still zeroed below because reused ones keep
            // their last alpha.
            textTemplate.color.a = 0;

            // Unity's null check means each text is created only on the first show; later shows
            // only reapply its settings and text.
            if (attempted == null) attempted = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, firstRow, headerZ), Quaternion.identity);
            attempted.color.a = 0;
            attempted.alignment = TextAlignment.Center;
            attempted.size = (0.5f);
            attempted.text = "attempted";
            // Every text gets sorting order 2, drawing it above renderers of lower order in the
            // same sorting layer.
            attempted.renderer.sortingOrder = 2;

            if (correct == null) correct = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, firstRow, headerZ), Quaternion.identity);
            correct.alignment = TextAlignment.Center;
            correct.size = (0.5f);
            correct.color.a = 0;
            correct.text = "correct";
            correct.renderer.sortingOrder = 2;

            if (addition == null) addition = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn-xOffsetLeft, secondRow, positionZ), Quaternion.identity);
            addition.alignment = TextAlignment.Right;
            addition.size = (0.5f);
            addition.color.a = 0;
            // The right anchor makes each label end at its x position, so labels of different
            // lengths line up against the attempted column.
            addition.anchor = DynamicTextAnchor.MiddleRight;
            addition.text = "Addition:";
            addition.renderer.sortingOrder = 2;

            if (addAttempts == null) addAttempts = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, secondRow, positionZ), Quaternion.identity);
            addAttempts.alignment = TextAlignment.Center;
            addAttempts.color.a = 0;
            addAttempts.size = (0.5f);
            addAttempts.anchor = DynamicTextAnchor.MiddleCenter;
            // Counts are read again on every show, so a reopened card shows the current results.
            addAttempts.text = GameControl.control.results.AddAttempts.ToString();
            addAttempts.renderer.sortingOrder = 2;

            if (addCorrects == null) addCorrects = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, secondRow, positionZ), Quaternion.identity);
            addCorrects.alignment = TextAlignment.Center;
            addCorrects.color.a = 0;
            addCorrects.size = (0.5f);
            addCorrects.anchor = DynamicTextAnchor.MiddleCenter;
            addCorrects.text = GameControl.control.results.AddCorrects.ToString();
            addCorrects.renderer.sortingOrder = 2;

            if (subtraction == null) subtraction = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn-xOffsetLeft, thirdRow, positionZ), Quaternion.identity);
            subtraction.alignment = TextAlignment.Right;
            subtraction.size = (0.5f);
            subtraction.color.a = 0;
            subtraction.anchor = DynamicTextAnchor.MiddleRight;
            subtraction.text = "Subtraction:";
            subtraction.renderer.sortingOrder = 2;

            if (subAttempts == null) subAttempts = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, thirdRow, positionZ), Quaternion.identity);
            subAttempts.alignment = TextAlignment.Center;
            subAttempts.size = (0.5f);
            subAttempts.color.a = 0;
            subAttempts.anchor = DynamicTextAnchor.MiddleCenter;
            subAttempts.text = GameControl.control.results.SubAttempts.ToString();
            subAttempts.renderer.sortingOrder = 2;

            if (subCorrects == null) subCorrects = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, thirdRow, positionZ), Quaternion.identity);
            subCorrects.alignment = TextAlignment.Center;
            subCorrects.size = (0.5f);
            subCorrects.color.a = 0;
            subCorrects.anchor = DynamicTextAnchor.MiddleCenter;
            subCorrects.text = GameControl.control.results.SubCorrects.ToString();
            subCorrects.renderer.sortingOrder = 2;

            if (multiplication == null) multiplication = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn-xOffsetLeft, fourthRow, positionZ), Quaternion.identity);
            multiplication.alignment = TextAlignment.Right;
            multiplication.size = (0.5f);
            multiplication.color.a = 0;
            multiplication.anchor = DynamicTextAnchor.MiddleRight;
            multiplication.text = "Multiplication:";
            multiplication.renderer.sortingOrder = 2;

            if (multAttempts == null) multAttempts = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, fourthRow, positionZ), Quaternion.identity);
            multAttempts.alignment = TextAlignment.Center;
            multAttempts.size = (0.5f);
            multAttempts.color.a = 0;
            multAttempts.anchor = DynamicTextAnchor.MiddleCenter;
            multAttempts.text = GameControl.control.results.MultAttempts.ToString();
            multAttempts.renderer.sortingOrder = 2;

            if (multCorrects == null) multCorrects = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, fourthRow, positionZ), Quaternion.identity);
            multCorrects.alignment = TextAlignment.Center;
            multCorrects.size = (0.5f);
            multCorrects.color.a = 0;
            multCorrects.anchor = DynamicTextAnchor.MiddleCenter;
            multCorrects.text = GameControl.control.results.MultCorrects.ToString();
            multCorrects.renderer.sortingOrder = 2;

            if (division == null) division = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn-xOffsetLeft, fifthRow, positionZ), Quaternion.identity);
            division.alignment = TextAlignment.Right;
            division.size = (0.5f);
            division.color.a = 0;
            division.anchor = DynamicTextAnchor.MiddleRight;
            division.text = "Division:";
            division.renderer.sortingOrder = 2;

            if (divAttempts == null) divAttempts = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, fifthRow, positionZ), Quaternion.identity);
            divAttempts.alignment = TextAlignment.Center;
            divAttempts.size = (0.5f);
            divAttempts.color.a = 0;
            divAttempts.anchor = DynamicTextAnchor.MiddleCenter;
            divAttempts.text = GameControl.control.results.DivAttempts.ToString();
            divAttempts.renderer.sortingOrder = 2;

            if (divCorrects == null) divCorrects = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, fifthRow, positionZ), Quaternion.identity);
            divCorrects.alignment = TextAlignment.Center;
            divCorrects.size = (0.5f);
            divCorrects.color.a = 0;
            divCorrects.anchor = DynamicTextAnchor.MiddleCenter;
            divCorrects.text = GameControl.control.results.DivCorrects.ToString();
            divCorrects.renderer.sortingOrder = 2;

            if (total == null) total = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn-xOffsetLeft, sixthRow, positionZ), Quaternion.identity);
            total.alignment = TextAlignment.Right;
            // The total row uses size 0.7, against 0.5 for the other rows.
            total.size = (0.7f);
            total.color.a = 0;
            total.anchor = DynamicTextAnchor.MiddleRight;
            total.text = "Total:";
            total.renderer.sortingOrder = 2;

            if (totalAttempts == null) totalAttempts = (DynamicText)Instantiate(textTemplate, new Vector3(firstColumn, sixthRow, positionZ), Quaternion.identity);
            totalAttempts.alignment = TextAlignment.Center;
            totalAttempts.size = (0.7f);
            totalAttempts.color.a = 0;
            totalAttempts.anchor = DynamicTextAnchor.MiddleCenter;
            totalAttempts.renderer.sortingOrder = 2;
            totalAttempts.text = GameControl.control.results.TotalAttempts.ToString();

            if (totalCorrects == null) totalCorrects = (DynamicText)Instantiate(textTemplate, new Vector3(secondColumn, sixthRow, positionZ), Quaternion.identity);
            totalCorrects.alignment = TextAlignment.Center;
            totalCorrects.size = (0.7f);
            totalCorrects.color.a = 0;
            totalCorrects.renderer.sortingOrder = 2;
            totalCorrects.anchor = DynamicTextAnchor.MiddleCenter;
            totalCorrects.text = GameControl.control.results.TotalCorrects.ToString();

            // Runs as a coroutine, so SetupLayout returns at once and the fade proceeds over the
            // following frames.
            StartCoroutine(FadeIn());

        }


    }

    /// <summary>
    /// Applies the sorting order, size, zero alpha and text that SetupLayout gives each text,
    /// leaving alignment and anchor alone.
    /// </summary>
    private void SetTextStartDefaults(DynamicText textObj, string str) {

        textObj.renderer.sortingOrder = 2;
        textObj.size = 0.5f;
        textObj.color.a = 0;
        textObj.text = str;

    }

    /// <summary>
    /// Same settings as SetTextStartDefaults, plus the right alignment and middle-right anchor used
    /// by the row labels.
    /// </summary>
    private void SetTextDefaultsRightJustified(DynamicText textObj, string str) {

        textObj.renderer.sortingOrder = 2;
        textObj.alignment = (TextAlignment.Right);
        textObj.anchor = DynamicTextAnchor.MiddleRight;
        textObj.size = 0.5f;
        textObj.color.a = 0;
        textObj.text = str;

    }

    /// <summary>
    /// Fades the backdrop, haze and all seventeen texts from alpha 1 to 0 over 0.75 seconds, then
    /// clears the show state.
    /// </summary>
    public IEnumerator FadeOut() {

        // The guard drops repeat calls, such as a tap followed by the 12-second timer.
        if (!faded) {

            faded = true;

            float fadeDuration = 0.75f;

            float timeElapsed = 0;

            // Material colors are copied into locals once; only alpha changes, so the RGB values
            // stay as they were when the fade began.
            SpriteRenderer reportBGsb = reportBG.GetComponent<SpriteRenderer>();

            Color newColor = reportBGsb.material.color;

            // Default used only when haze is null, in which case it is never written.
            Color newHazeColor = Color.clear;

            if (haze != null) newHazeColor = haze.material.color;


            while (timeElapsed < fadeDuration) {

                // timeElapsed / 0.75 runs from 0 up to just under 1; at 60 frames per second each
                // step adds about 0.0167, so the loop lasts around 45 frames.
                newColor.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                reportBGsb.material.color = newColor;

                if (haze != null) {

                    newHazeColor.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                    haze.material.color = newHazeColor;

                }

                attempted.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                correct.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                addition.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                addAttempts.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                addCorrects.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                subtraction.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                subAttempts.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                subCorrects.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                multiplication.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                multAttempts.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                multCorrects.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                division.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                divAttempts.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                divCorrects.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);

                total.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                totalAttempts.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                totalCorrects.color.a = Mathf.Lerp(1, 0, timeElapsed / fadeDuration);
                timeElapsed += Time.deltaTime;
                // Yields one frame between steps, so the fade is spread over real time.
                yield return null;
            }

            // final output turn off
            attempted.color.a = 0;
            // The last loop step used a fraction just under 1 and left a little alpha, which these
            // assignments remove.
            correct.color.a = 0;

            addition.color.a = 0;
            addAttempts.color.a = 0;
            addCorrects.color.a = 0;

            subtraction.color.a = 0;
            subAttempts.color.a = 0;
            subCorrects.color.a = 0;

            multiplication.color.a = 0;
            multAttempts.color.a = 0;
            multCorrects.color.a = 0;

            division.color.a = 0;
            divAttempts.color.a = 0;
            divCorrects.color.a = 0;

            total.color.a = 0;
            totalAttempts.color.a = 0;
            totalCorrects.color.a = 0;

            newColor.a = 0;

            reportBGsb.material.color = newColor;

            if (haze != null) {

                newHazeColor.a = 0;

                haze.material.color = newHazeColor;

            }

            // Turned off before OnDone, so the hidden card cannot be tapped closed again.
            GetComponent<CircleCollider2D>().enabled = false;

            // From here listening buttons accept input again.
            if (OnDone != null) OnDone();

            // Cleared after OnDone, so the next ShowReport or ShowLastReport runs SetupLayout in
            // full.
            initialized = false;

            // Runs only when ShowReport was the latest show request; ShowLastReport leaves the
            // current scene as it is.
            if (loadMainMenu) GameControl.control.LoadMainMenu();

        }


    }

    /// <summary>
    /// Activates and fades in the card, then after a 12-second hold closes it, unless it was closed
    /// and shown again in the meantime.
    /// </summary>
    public IEnumerator FadeIn() {

        // Each call takes a new number; the timer below compares it with the latest to see whether
        // this show is still current.
        int show = ++shows;

        float fadeDuration = 0.75f;

        float timeElapsed = 0;

        // Start deactivated these objects, so they are turned on here before fading.
        reportBG.gameObject.SetActive(true);

        if (haze != null) haze.gameObject.SetActive(true);

        SpriteRenderer reportBGsb = reportBG.GetComponent<SpriteRenderer>();

        // Alpha is reset to 0, so the ramp starts from transparent whatever the material held
        // before.
        Color newColor = reportBGsb.material.color;

        newColor.a = 0;

        reportBGsb.material.color = newColor;

        Color newHazeColor = Color.clear;

        if (haze != null) {
            newHazeColor = haze.material.color;
            newHazeColor.a = 0;
            haze.material.color = newHazeColor;
        }


        while (timeElapsed < fadeDuration) {



            // Mirror of FadeOut's ramp: alpha rises from 0 to just under 1 over about 0.75
            // seconds.
            newColor.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            reportBGsb.material.color = newColor;

            if (haze != null) {

                newHazeColor.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

                haze.material.color = newHazeColor;

            }

            attempted.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            correct.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            addition.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            addAttempts.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            addCorrects.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            subtraction.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            subAttempts.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            subCorrects.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            multiplication.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            multAttempts.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            multCorrects.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            division.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            divAttempts.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            divCorrects.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);

            total.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            totalAttempts.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);
            totalCorrects.color.a = Mathf.Lerp(0, 1, timeElapsed / fadeDuration);


            timeElapsed += Time.deltaTime;
            yield return null;
        }

        // Enabled only after the ramp, so a tap during the fade-in cannot close the card.
        GetComponent<CircleCollider2D>().enabled = true;

        // Forces full opacity, since the last ramp step stopped just short of 1.
        foreach (DynamicText text in new DynamicText[] { attempted, correct, addition, addAttempts, addCorrects, subtraction, subAttempts, subCorrects,
            multiplication, multAttempts, multCorrects, division, divAttempts, divCorrects, total, totalAttempts, totalCorrects })
            text.color.a = 1;

        newColor.a = 1;

        reportBGsb.material.color = newColor;

        if (haze != null) {

            newHazeColor.a = 1;

            haze.material.color = newHazeColor;

        }

        // Arms FadeOut for this show; a tap or the timer may now start it.
        faded = false;

        // If the card was tapped during these 12 seconds, this FadeOut finds faded true and does
        // nothing; if it was shown again since, the newer show's timer closes it.
        yield return new WaitForSeconds(12);

        // Example: shown at 0 seconds, tapped closed at 3 and shown again at 5, making shows 2. At
        // about 12.75 the first timer sees 1 against 2 and does nothing; the second timer closes
        // the card at about 17.75.
        if (show == shows) StartCoroutine(FadeOut());
    }

    void OnMouseDown() {

        // Turned off first, so further taps during the 0.75-second fade-out start no more FadeOut
        // calls; the faded guard catches any that still arrive.
        GetComponent<CircleCollider2D>().enabled = false;

        StartCoroutine(FadeOut());

    }


}
