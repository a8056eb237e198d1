/*
 * Row of up to five result markers at the top right. Start computes the slot positions. Each
 * AddItem call then instantiates a success or failure prefab into the next slot, in order.
 */
using UnityEngine;

public class Progress : MonoBehaviour {

    public GameObject successObj;
    public GameObject failureObj;

    private Vector3[] positions;

    private GameObject[] problemProgress;

    private int index = 0;

	// Use this for initialization
	void Start () {

        problemProgress = new GameObject[5];

        InitPositions();

	}

    private void InitPositions() {

        positions  = new Vector3[problemProgress.Length];

        for (int i = 0; i < positions.Length; i++) {

            // Slots step 0.038 of the view width from 0.82, so x runs 0.82, 0.858, 0.896, 0.934,
            // 0.972; z is then forced to -3.
            Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector3(0.82f + (i * 0.038f), 0.97f, 10));
            pos.z = -3;

            positions[i] = pos;
        }

    }

    public void AddItem(bool correct) {

        if(correct)
            problemProgress[index] = (GameObject)Instantiate(successObj, positions[index], Quaternion.identity);
        else problemProgress[index] = (GameObject)Instantiate(failureObj, positions[index], Quaternion.identity);

        // Activates the copy, so it shows even when the prefab object is kept inactive.
        problemProgress[index].gameObject.SetActive(true);

        index++;
    }
	
}
