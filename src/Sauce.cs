/*
 * Handles taps on a hot or cold sauce button that drive the game's temperature. Start turns the
 * stored difficulty into a rate of 1 to 3 and passes its negative to setTempV. Each tap while
 * playing passes +30 or -30 to setTemperatura and the signed rate to setTempV, then plays a sound.
 * It also shows pressedSprite for 0.15 seconds and spawns a splash at SpawnPoint.
 */
using UnityEngine;
using System.Collections;

public class Sauce : MonoBehaviour {
	public bool salsa;
	private int speedSalsa;
	private Sprite mySprite;
	public Sprite pressedSprite;
	public GameObject splash;
	public Transform SpawnPoint;
	public SpriteRenderer alitas;

	// Use this for initialization
	void Start () {
		mySprite = GetComponent<SpriteRenderer>().sprite;

		int dif = PlayerPrefs.GetInt ("Dificultad");
		// A negative difficulty matches no branch, so speedSalsa stays 0.
		if (dif == 0) speedSalsa = 1;
		else if (dif == 1) speedSalsa = 2;
		else if (dif >= 2) speedSalsa = 3;

		GameManager.Instance.setTempV (-speedSalsa);
	}

	// Update is called once per frame
	void Update () {
		if (InputManager.Instance.touched (gameObject) && GameManager.Instance.playing) {
			if (salsa) {
				GameManager.Instance.setTemperatura (30);
				GameManager.Instance.setTempV (speedSalsa);
				AudioManager.Instance.PlaySaucePushHot();
				StartCoroutine(animateSalsa());
			} else {
				GameManager.Instance.setTemperatura (-30);
				GameManager.Instance.setTempV (-speedSalsa);
				AudioManager.Instance.PlaySaucePush();
				StartCoroutine(animateSalsa());
			}
		}
	}

	IEnumerator animateSalsa(){
		GetComponent<SpriteRenderer>().sprite = pressedSprite;
		Instantiate ( splash, SpawnPoint.transform.position, SpawnPoint.transform.rotation);
		yield return new WaitForSeconds(0.15f);
		GetComponent<SpriteRenderer>().sprite = mySprite;

	}
}
