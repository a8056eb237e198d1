/*
 * A Unity component for a clickable item, of gopher or sub type, that sits at one of six grid
 * positions and carries a text label. Awake clones the itemText prefab and places the clone using
 * offsets chosen by type and position. Callers queue an answer with RequestAnsUpdate. OnHidden
 * then sets the Animator flag, raises OnItemHidden and starts ShowItem, which later writes the
 * queued answer to the label. Update raises the static OnClicked event, which passes the clicked
 * instance, when a left click lands inside both this item's collider and otherCollider.
 */
using UnityEngine;
using System.Collections;

public class AnimatedItem : MonoBehaviour {
	public BoxCollider2D otherCollider;
	public delegate void Clicked(AnimatedItem item);
	public static event Clicked OnClicked;
	
	public delegate void ItemVisible(AnimatedItem item);
	public static event ItemVisible OnItemVisible;
	public delegate void ItemHidden(AnimatedItem item);
	public static event ItemHidden OnItemHidden;
	public ItemType itemType;
	public enum Position{topLeft, topMiddle, topRight, bottomLeft, bottomMiddle, bottomRight};
	public enum ItemType{gopher, sub};
	public int index;
	private string nextAnswer;
	public DynamicText itemText;
	private DynamicText answer;
	public Position position;
	void Awake(){
		// The x and z offsets replace the local coordinates while the y offset is added; e.g. a
		// gopher at topLeft with local y 2 puts its label at (-4.87, 3.7, 4.5).
		answer = (DynamicText) Instantiate(itemText, transform.position, Quaternion.identity);
		Vector3 answerPosition = transform.localPosition;
		answerPosition.x = GetXOffset ();
		answerPosition.y += GetYOffset ();
		answerPosition.z = GetZValue ();
		answer.transform.position = answerPosition;
		answer.transform.parent = transform;
	}

	public void OnHidden(){

		GetComponent<Animator> ().SetBool ("hidden", true);
		StartCoroutine (ShowItem ());
		if (OnItemHidden != null) {
			OnItemHidden (this);
		}
	}

	public void RequestAnsUpdate(string newAns){
		// The value is only shown when ShowItem next runs.
		nextAnswer = newAns;
	}

	public IEnumerator ShowItem(){
		// Each reappearance waits a random time from 0.5 to 8 seconds.
		yield return new WaitForSeconds (Random.Range (0.5f, 8f));
		answer.text = nextAnswer;
		// A label such as "100" gets the three-digit size, while "42" gets the two-digit size.
		if (answer.text.Length > 2) {
			answer.size = Tags.threeDigitCarSize;
		} else {
			answer.size = Tags.twoDigitCarSize;
		}
		// Restores full opacity before the show animation starts.
		answer.color.a=1;
		GetComponent<Animator> ().SetBool ("show", true);

	}
	public void HideItem(){
        GetComponent<Animator>().SetBool("hide", true);
	}
	private float GetZValue(){
		// Bottom-row labels get z 1.5 and top-row labels get z 4.5.
		if (position == Position.bottomLeft || position == Position.bottomMiddle || position == Position.bottomRight) {
			return 1.5f;
		}
		return 4.5f;
	}
	private float GopherYOffset(){
		switch (position) {
		case Position.topLeft:
			return 1.7f;
		case Position.topMiddle:
			return 1.7f;
		case Position.topRight:
			return 1.7f;
		case Position.bottomLeft:
			return -1.3f;
		case Position.bottomMiddle:
			return -1.3f;
		case Position.bottomRight:
			return -1.3f;
		default:
			return 0;
		}
	}
    private float GetYOffset()
    {
        if (itemType == ItemType.gopher)
        {
            return GopherYOffset();
        }
        switch (position)
        {
            case Position.topLeft:
                return -0.7f;
            case Position.topMiddle:
                return -0.7f;
            case Position.topRight:
                return -0.7f;
            case Position.bottomLeft:
                return -3.7f;
            case Position.bottomMiddle:
                return -3.7f;
            case Position.bottomRight:
                return -3.7f;
            default:
                return 0;
        }
    }
	
	private float GopherXOffset(){
		switch (position) {
		case Position.topLeft:
			return -4.87f;
		case Position.topMiddle:
			return -0.2f;
		case Position.topRight:
			return 4.2f;
		case Position.bottomLeft:
			return -4.75f;
		case Position.bottomMiddle:
			return -0.2f;
		case Position.bottomRight:
			return 4.25f;
		default:
			return 0;
		}
	}
	private float GetXOffset(){
		
		if (itemType == ItemType.gopher) {
			return GopherXOffset();
		}
		switch (position) {
		case Position.topLeft:
			return -4.6f;
		case Position.topMiddle:
			return -0.1f;
		case Position.topRight:
			return 4.4f;
		case Position.bottomLeft:
			return -4.6f;
		case Position.bottomMiddle:
			return -0.1f;
		case Position.bottomRight:
			return 4.4f;
		default:
			return 0;
		}
	}
	

	/// <summary>
	/// Same as OnHidden except that it does not schedule ShowItem.
	/// </summary>
	public void NotifyHidden(){
		GetComponent<Animator> ().SetBool ("hidden", true);
		if (OnItemHidden != null) {
			OnItemHidden (this);
		}
	}
	public void NotifyVisible(){
		if (OnItemVisible != null) {
			OnItemVisible (this);
		}
	}
	public string GetAnswer(){
		return answer.text;
	}
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			Vector2 pos2D = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A zero direction returns only the colliders that overlap the click point.
			RaycastHit2D[] hits = Physics2D.RaycastAll(pos2D, Vector2.zero);
			foreach (RaycastHit2D rec in hits) {
				if(rec.collider == GetComponent<BoxCollider2D>()){
					// Using otherCollider's own centre z means the bounds test only depends on x
					// and y.
					Vector3 pos3D = new Vector3(pos2D.x, pos2D.y, otherCollider.bounds.center.z);
					if(otherCollider.bounds.Contains(pos3D)){
						if(OnClicked != null){
							OnClicked(this);
						}
						// Stopping at the first matching hit raises OnClicked at most once per
						// click for this item.
						break;
					}
				}
			}
		}
	}
}
