/*
 * Destroys its own GameObject timeAnim seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

public class SplashAnim : MonoBehaviour {
	public float timeAnim;

	void Start () {
		StartCoroutine (KillMe());
	}

	IEnumerator KillMe(){
		yield return new WaitForSeconds(timeAnim);
		Destroy (gameObject);
	}
}
