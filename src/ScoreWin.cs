/*
 * Moves the coin pile according to the saved difficulty and loads the NextJuego scene after 2.5
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class ScoreWin : MonoBehaviour {
	
	public GameObject PilaMonedas;
	
	void Start()
	{
		StartCoroutine(nextJuego());
		// Difficulty 1, 2, and 3 or more set the pile's y to -4.66, -2.94 and -0.87; 0 or less
		// leaves the pile where it was placed.
		int dificultad = PlayerPrefs.GetInt ("Dificultad");
		if(dificultad == 1)
		{
			PilaMonedas.transform.position = new Vector3(transform.position.x, -4.66f, transform.position.z);
		}
		else if(dificultad == 2)
		{
			PilaMonedas.transform.position = new Vector3(transform.position.x, -2.94f, transform.position.z);
		}
		else if(dificultad >= 3)
		{
			PilaMonedas.transform.position = new Vector3(transform.position.x, -0.87f , transform.position.z);
		}
	}
	
	IEnumerator nextJuego()
	{
		string juego = PlayerPrefs.GetString("NextJuego");
		
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel(juego);
	}
}
