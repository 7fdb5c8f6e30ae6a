/*
 * Resets every saved counter of a run when the scene starts, then sends the player to
 * MenuPrincipal, or straight into a randomly chosen mini game when PlayAgain was set. Each mini
 * game has a play counter, a difficulty value and a name that EligeMini stores in NextJuego as the
 * scene to load.
 */
using UnityEngine;
using System.Collections;

public class RestartMiniGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("Vidas", 4);
		
		PlayerPrefs.SetInt("Hamburguesa", 0);
		PlayerPrefs.SetInt("Stack", 0);
		PlayerPrefs.SetInt("Wings", 0);
		PlayerPrefs.SetInt("Cervezas", 0);
		PlayerPrefs.SetInt("Cambio", 0);
		PlayerPrefs.SetInt("Decorar", 0);
		PlayerPrefs.SetInt("Ecualizador", 0);
		
		PlayerPrefs.SetInt("HamburguesaDif", 0);
		PlayerPrefs.SetInt("StackDif", 0);
		PlayerPrefs.SetInt("WingsDif", 0);
		PlayerPrefs.SetInt("CervezasDif", 0);
		PlayerPrefs.SetInt("CambioDif", 0);
		PlayerPrefs.SetInt("DecorarDif", 0);
		PlayerPrefs.SetInt("EcualizadorDif", 0);
		
		PlayerPrefs.SetInt("Dificultad", 0);
		PlayerPrefs.SetInt("ConteoMini", 0);
		
		PlayerPrefs.SetInt("Score", 0);
		PlayerPrefs.SetInt("NextScore", 0);
		
		// PlayAgain is cleared first, so the next visit to this scene goes to the menu unless it
		// is set again.
		if(PlayerPrefs.GetInt("PlayAgain")==1)
		{
			PlayerPrefs.SetInt("PlayAgain", 0);
			EligeMini();
			Application.LoadLevel(PlayerPrefs.GetString("NextJuego"));
		}else{
			Application.LoadLevel("MenuPrincipal");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Draws 0 to 6 because Range's int upper bound is exclusive. If that game's counter is 0 or
	/// less, the method marks it with 3 and stores its name; otherwise it calls itself to draw
	/// again.
	/// </summary>
	public void EligeMini(){
		int miniRandom = UnityEngine.Random.Range(0,7);
		if(miniRandom == 0 && PlayerPrefs.GetInt("Hamburguesa")<=0){
			PlayerPrefs.SetInt("Hamburguesa", 3);
			PlayerPrefs.SetString("NextJuego", "Hamburguesa");
			
		}else if(miniRandom == 1 && PlayerPrefs.GetInt("Decorar")<=0){
			PlayerPrefs.SetInt("Decorar", 3);
			PlayerPrefs.SetString("NextJuego", "Decorar");
			
		}else if(miniRandom == 2 && PlayerPrefs.GetInt("Cambio")<=0){
			PlayerPrefs.SetInt("Cambio", 3);
			PlayerPrefs.SetString("NextJuego", "Cambio");
			
		}else if(miniRandom == 3 && PlayerPrefs.GetInt("Stack")<=0){
			PlayerPrefs.SetInt("Stack", 3);
			PlayerPrefs.SetString("NextJuego", "Stack");
			
		}else if(miniRandom == 4 && PlayerPrefs.GetInt("Wings")<=0){
			PlayerPrefs.SetInt("Wings", 3);
			PlayerPrefs.SetString("NextJuego", "Wings");
			
		}else if(miniRandom == 5 && PlayerPrefs.GetInt("Cervezas")<=0){
			PlayerPrefs.SetInt("Cervezas", 3);
			PlayerPrefs.SetString("NextJuego", "Cervezas");
			
		}else if(miniRandom == 6 && PlayerPrefs.GetInt("Ecualizador")<=0){
			PlayerPrefs.SetInt("Ecualizador", 3);
			PlayerPrefs.SetString("NextJuego", "Ecualizador");
			
		}else{
			EligeMini();
		}
	}
}
