/*
 * Checks every patty in hamburguesas each frame and, once all report done, calls WinGame a single
 * time; ready latches that result, and an empty list wins on the first frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class HamburM : MonoBehaviour {

    public List<GameObject> hamburguesas;
    private bool ready;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        bool win = true;

        if (!ready) {

            foreach (GameObject hambur in hamburguesas) {
                if (!hambur.GetComponent<HamburgesaBehaviour>().done) {
                    win = false;
                }
            }

            if (win) {
                ready = true;
                GameManager.Instance.WinGame();
            }
        }

	}
}
