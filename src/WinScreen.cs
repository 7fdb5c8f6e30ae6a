/*
 * Plays the win animation that matches the saved Juego name, with a sound for some games, then
 * after 1.2 seconds stops two tracks and loads WinScore.
 */
using UnityEngine;
using System.Collections;

public class WinScreen : MonoBehaviour {
	
	public GameObject animation1, animation2, animation3, animation4, animation5, animation6,animation7;

	// Use this for initialization
	void Start () {
		// Each of the seven mini-game names maps to one animation; an unknown name shows none but
		// still moves on.
		string Juego = PlayerPrefs.GetString("Juego");
		if (Juego == "Wings"){
			animation1.SetActive (true);
		}else if(Juego == "Cervezas"){
			animation2.SetActive (true);
		}else if(Juego == "Hamburguesa"){
			animation3.SetActive (true);
			AudioManager.Instance.PlayGanaSonido();
		}else if(Juego == "Decorar"){
			animation4.SetActive (true);
			AudioManager.Instance.PlayGanaSonido();
		}else if(Juego == "Stack"){
			animation5.SetActive (true);
			AudioManager.Instance.PlayGanaSonido();
		}else if(Juego == "Cambio"){
			animation6.SetActive (true);
			AudioManager.Instance.PlayChaChing();
		}else if(Juego == "Ecualizador"){
			animation7.SetActive (true);
		}
		
		
		StartCoroutine(nextJuego());
	}
	
	IEnumerator nextJuego()
	{		
		yield return new WaitForSeconds(1.2f);
		AudioManager.Instance.StopEcuaGuitar();
		AudioManager.Instance.StopPicante();
		Application.LoadLevel("WinScore");
	}
}
