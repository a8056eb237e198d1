/*
 * Pairs a door with the bird behind it. Both are driven through Animator bools, and the bird gets
 * a text label showing its answer. Opened leads to Close after a 0.01 s wait, and Closed raises
 * the static OnDoorClosed event, which lets a listener open the next door.
 */
using UnityEngine;
using System.Collections;

public class BirdDoor : MonoBehaviour {

    public delegate void DoorClosed();

    public static event DoorClosed OnDoorClosed;
    public DynamicText itemText;
    public Bird bird;
    private DynamicText answer; 

	public void Opened() {
		StartCoroutine(Close());
	}
	
	void Start () {
		bird.transform.position = transform.position;

        Vector3 pos   = bird.transform.position;
        pos.z -= 0.01F;
        pos.y -= 0.4F;

		// The label sits 0.4 units below the bird and slightly in front of it, and is parented to
		// it so it follows the bird. Its placeholder text is replaced through BirdText.
		answer = Instantiate(itemText, pos, Quaternion.identity) as DynamicText;
        answer.transform.localScale = bird.transform.localScale;
        answer.text = "57";
        answer.transform.parent = bird.transform;
    }

	public void Closed() {
		GetComponent<Animator>().SetBool("Closed", true);
        bird.GetComponent<Animator>().SetBool("Hidden", true);
        if (OnDoorClosed != null)
            OnDoorClosed();
	}

    /// <summary>
    /// Write-only setter that updates the label and the bird's value together. It needs Start to
    /// have created the label first.
    /// </summary>
    public string BirdText {
        set {
            answer.text = value;
            bird.myValue = value; 
        }
    }

    public void Open() {
        GetComponent<Animator>().SetBool("Open", true);
        bird.GetComponent<Animator>().SetBool("Show", true);
    }
	
	private IEnumerator Close () {
		yield return new WaitForSeconds(.01f);
        GetComponent<Animator>().SetBool("Close", true);
        bird.GetComponent<Animator>().SetBool("Hide", true);
	}
}
