/*
 * Runs an info or purchase button made of a sprite and a DynamicText label, both hidden at start
 * and faded by FadeIn and FadeOut. Its collider is turned on only after a complete fade-in and off
 * after a fade-out. Tapping raises OnPushed, stores "rate" or "buy" under the ParentGateLink
 * preference depending on buy, and loads the parent gate scene without the door opening slide.
 */
using UnityEngine;
using System.Collections;

public class InfoButton : MonoBehaviour {
	public SpriteRenderer button;
	public Color buttonColor;
	public bool buy;
    public delegate void Pushed ();
    public static event Pushed OnPushed;

	
	// Use this for initialization
	void Start () {
		GetComponent<DynamicText>().color.a = 0f;
		button.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Fades the sprite and label from full to zero over duration, sets both to zero and turns off
	/// the collider. The final StopAllCoroutines also halts any other coroutine on this component,
	/// such as an unfinished FadeIn.
	/// </summary>
	public IEnumerator FadeOut (float duration) {
		DynamicText text = GetComponent<DynamicText>();
		float elapsed = 0f;
		Color matColor = buttonColor;
		while (elapsed < duration) {
			matColor.a = Mathf.Lerp(1f, 0f, elapsed/duration);
			button.material.color = matColor;
			text.color.a = Mathf.Lerp(1f, 0f, elapsed/duration);
			elapsed += Time.deltaTime;
			yield return null;
		}
		matColor.a = 0f;
		button.material.color = matColor;
		text.color.a = 0f;
		GetComponent<BoxCollider2D>().enabled = false;
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Activates the sprite and fades it and the label from zero to full over duration, using
	/// buttonColor for the RGB, then enables the collider and sets alpha to exactly 1.
	/// </summary>
	public IEnumerator FadeIn (float duration) {
		DynamicText text = GetComponent<DynamicText>();
		float elapsed = 0f;
		button.gameObject.SetActive(true);
		Color matColor = buttonColor;
		matColor.a = 0f;
		button.material.color = matColor;
		while (elapsed < duration) {
			matColor.a = Mathf.Lerp(0f, 1f, elapsed/duration);
			button.material.color = matColor;
			text.color.a = Mathf.Lerp(0f, 1f, elapsed/duration);
			elapsed += Time.deltaTime;
			yield return null;
		}
		GetComponent<BoxCollider2D>().enabled = true;
		matColor.a = 1f;
		button.material.color = matColor;
		text.color.a = 1f;
		
	}
	
	void OnMouseDown () {
        if (OnPushed != null) OnPushed();
		if (!buy) PlayerPrefs.SetString("ParentGateLink", "rate"); // rate
		else PlayerPrefs.SetString("ParentGateLink", "buy");
		GameControl.control.LoadParentGate();
	}
}
