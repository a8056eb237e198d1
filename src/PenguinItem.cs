/*
 * An item whose Animator shows and hides it, with a cloned answer label parented under textParent.
 * Taps are forwarded as OnClicked with the item. NotifyVisible enables the collider and raises
 * OnItemVisible. NotifyHidden disables the collider, and OnHidden raises OnItemHidden; both mark
 * the item hidden.
 */
using UnityEngine;
using System.Collections;

public class PenguinItem : MonoBehaviour 
{
	public Transform itemPos;
	public Transform textParent;

	public DynamicText itemText;
	private DynamicText answer;
	public delegate void ItemVisible ();
	
	public static event ItemVisible OnItemVisible;

	public delegate void ItemHidden ();
	
	public static event ItemHidden OnItemHidden;

	public delegate void Clicked (PenguinItem item);
	
	public static event Clicked OnClicked;

	private string ansText = string.Empty;
	private bool hidden = true;
	public bool Hidden {
		get {
			return hidden;
		}
	}

	void Awake ()
	{
		// Clones itemText as the answer label, 0.5 lower in z and 0.33 lower in y than textParent,
		// then parents it so it moves with the item.
		textParent.localScale = new Vector3 (1f, 1f, 1f);
		Vector3 pos = textParent.position;
		pos.z -= 0.5f;
		pos.y -= 0.33f;
		answer = (DynamicText)Instantiate (itemText, pos, Quaternion.identity);
		answer.gameObject.SetActive (true);
		answer.text = "4";
		answer.transform.parent = textParent;
		answer.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void OnHidden ()
	{
		GetComponent<Animator>().SetBool("hidden", true);
		hidden = true;
		if (OnItemHidden != null) {
			OnItemHidden();
		}
	}

	public void ShowItem ()
	{
		hidden = false;
		GetComponent<Animator>().SetBool("show", true);
	}

	public IEnumerator FadeItemText ()
	{
		float duration = 0.75f;
		float elapsedTime = 0f;
		
		while (elapsedTime < duration) {
			// Alpha falls linearly over 0.75 s; at elapsed 0.25 s it is about 0.67.
			answer.color.a = Mathf.Lerp (1, 0, elapsedTime / duration);
			elapsedTime += Time.deltaTime;
			yield return null;
		}
		
	}

	private void OnMouseDown ()
	{
		if (OnClicked != null) {
			OnClicked (this);
		}
	}

	public void NotifyHidden ()
	{
		hidden = true;
		GetComponent<BoxCollider2D> ().enabled = false;

		GetComponent<Animator>().SetBool("hidden", true);
	}

	public void NotifyVisible ()
	{
		GetComponent<BoxCollider2D> ().enabled = true;
		if (OnItemVisible != null) {
			OnItemVisible();
		}
	}

	public string AnsText {
		get {
			return ansText;
		}
		set {
			// Length picks the font size: "123" uses threeDigitSize, while "42" or "7" use
			// twoDigitSize.
			if (value.Length > 2) {
				answer.size = Tags.threeDigitSize;
			} else {
				answer.size = Tags.twoDigitSize;
			}
			answer.text = value;
			ansText = value;
		}
	}
}
