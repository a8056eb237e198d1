/*
 * Fades an overlay made of a background sprite, optional haze and text in and out over 0.75 s
 * each. SetupLayout raises OnShowing, zeroes the alphas and starts FadeIn. Once the fade-in
 * finishes the collider takes taps, and a tap or the 15 s timer starts FadeOut, which raises
 * OnDone at its end. The faded flag and shows counter stop a close from running twice or from
 * closing a newer showing.
 */
using UnityEngine;
using System.Collections;

public class InfoReport : MonoBehaviour
{
	public SpriteRenderer haze;
	public bool showImmediate;
	public InfoButton button;
	public SpriteRenderer reportBG;
	public DynamicText infoText;
	/// <summary>
	/// Set on entering FadeOut and cleared at the end of FadeIn, so a tap and the timer together
	/// start only one fade-out.
	/// </summary>
	private bool faded;
	private int shows;

	public delegate void Showing();

	public static event Showing OnShowing;

	public delegate void Done();

	public static event Done OnDone;

	private void Start ()
	{
		// All parts start hidden with the collider off, so nothing reacts before the first
		// showing.
		reportBG.gameObject.SetActive(false);
		if (haze != null) {
			haze.gameObject.SetActive(false);
		}
		infoText.gameObject.SetActive (false);
		GetComponent<CircleCollider2D>().enabled = false;
	}

	public void ShowInfoReport ()
	{
		SetupLayout ();
	}

	public void ShowInfoReport (string info)
	{
		SetupLayout ();
	}

	private void SetupLayout ()
	{
		if (OnShowing != null) {
			OnShowing();
		}
		Color matColorBG = reportBG.material.color;
		matColorBG.a = 0f;
		reportBG.material.color = matColorBG;

		reportBG.enabled = true;

		infoText.color.a = 0f;

		if (haze != null) {
			Color matHazeColor = haze.material.color;
			matHazeColor.a = 0f;
			haze.material.color = matHazeColor;
			haze.enabled = true;
		}

		infoText.transform.position = new Vector3 (0f, 0f, reportBG.transform.position.z - 0.1f);

		StartCoroutine(FadeIn());

	}

	public void ShowImmediate ()
	{
		// Hooked to Doors.OnOpen, and opens the report only when showImmediate is set.
		if (showImmediate) {
			ShowInfoReport ();
		}
	}

	public IEnumerator FadeOut ()
	{
		if (!faded) {
			faded = true;
			GetComponent<CircleCollider2D> ().enabled = false;
			float duration = 0.75f;

			if (button != null) {
				StartCoroutine(button.FadeOut(duration));
			}

			float elapsed = 0f;
			SpriteRenderer sr = reportBG.GetComponent<SpriteRenderer>();
			Color matColor = sr.material.color;
		
			Color hazeColor = Color.clear;
			if (haze != null) {
				hazeColor = haze.material.color;
			}
		
			while (elapsed < duration) {
				// Starts from full alpha whatever the current value; at elapsed 0.375 s alpha is
				// 0.5.
				matColor.a = Mathf.Lerp (1, 0, elapsed / duration);
				sr.material.color = matColor;
			
				if (haze != null) {
					hazeColor.a = Mathf.Lerp (1, 0, elapsed / duration);
					haze.material.color = hazeColor;
				}
			
				infoText.color.a = Mathf.Lerp (1f, 0f, elapsed / duration);
			
				elapsed += Time.deltaTime;
				yield return null;
			}

			// The last Lerp inside the loop used an elapsed below duration, so the exact end
			// alphas are set here.
			matColor.a = 0f;
			sr.material.color = matColor;
			infoText.color.a = 0f;
			if (haze != null) {
				hazeColor.a = 0f;
				haze.material.color = hazeColor;
			}
		
			if (OnDone != null) {
				OnDone();
			}
		}
	}

	public IEnumerator FadeIn ()
	{
		// Each run stamps its own showing number: if the report is shown at 0 s and again at 5 s,
		// the first run holds 1 while shows is 2 when its wait ends.
		int show = ++shows;

		float duration = 0.75f;
		float elapsed = 0f;

		if (button != null) {
			button.gameObject.SetActive(true);
			StartCoroutine(button.FadeIn(duration));
		}

		reportBG.gameObject.SetActive (true);
		infoText.gameObject.SetActive (true);
		if (haze != null) {
			haze.gameObject.SetActive (true);
		}

		SpriteRenderer sr = reportBG.GetComponent<SpriteRenderer>();
		Color matColor = sr.material.color;
		matColor.a = 0f;
		sr.material.color = matColor;

		Color hazeColor = Color.clear;
		if (haze != null) {
			hazeColor = haze.material.color;
			hazeColor.a = 0f;
			haze.material.color = hazeColor;
		}

		while (elapsed < duration) {
			matColor.a = Mathf.Lerp (0, 1, elapsed / duration);
			sr.material.color = matColor;
		
			if (haze != null) {
				hazeColor.a = Mathf.Lerp(0, 1, elapsed/duration);
				haze.material.color = hazeColor;
			}
		
			infoText.color.a = Mathf.Lerp (0f, 1f, elapsed / duration);

			elapsed += Time.deltaTime;
			yield return null;
		}

		// The collider comes on only here, so after a close, taps are ignored until the next
		// fade-in finishes.
		GetComponent<CircleCollider2D> ().enabled = true;

		matColor.a = 1f;
		sr.material.color = matColor;
		infoText.color.a = 1f;

		if (haze != null) {
			hazeColor.a = 1f;
			haze.material.color = hazeColor;
		}

		faded = false;

		// The overlay closes itself after 15 s unless a tap has already started the fade-out, or it
		// has been shown again since.
		yield return new WaitForSeconds (15f);

		if (show == shows) StartCoroutine (FadeOut ());
	}

	private void OnMouseDown ()
	{
		StartCoroutine (FadeOut ());
	}

	private void OnEnable ()
	{
		Doors.OnOpen += ShowImmediate;
	}

	private void OnDisable ()
	{
		Doors.OnOpen -= ShowImmediate;
	}
}
