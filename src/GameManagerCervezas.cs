/*
 * Slides the beer right from its start position after each selection and counts it served once it
 * has gone the distance. Two serves win the game.
 */
using UnityEngine;

public class GameManagerCervezas : MonoBehaviour {

	//Los pone GameManager segun la dificultad
	public float velocidad, distanciaLeprechaunDos, distanciaLeprechaunTres;
	public GameObject cerveza;

	private Vector3 origen;
	private float recorrido;
	private bool deslizando;
	private int servidas;

	void Start () {
		origen = cerveza.transform.position;
	}

	void Update () {
		if (!GameManager.Instance.playing) return;

		if (!deslizando) {
			deslizando = InputManager.Instance.Select();
			return;
		}

		recorrido += velocidad * Time.deltaTime;
		// The first serve must cover distanciaLeprechaunDos and the second
		// distanciaLeprechaunTres. At velocidad 4 and a distance of 6, a serve takes 1.5 seconds.
		float distancia = servidas == 0 ? distanciaLeprechaunDos : distanciaLeprechaunTres;
		if (recorrido >= distancia) {
			//Servida: la cerveza regresa
			servidas++;
			recorrido = 0;
			deslizando = false;
			if (servidas == 2) {
				GameManager.Instance.WinGame();
			}
		}
		cerveza.transform.position = new Vector3(origen.x + recorrido, origen.y, origen.z);
	}
}
