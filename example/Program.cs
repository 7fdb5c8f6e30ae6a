// The game's start: Unity opens the first scene, Splash, and runs frames; here, 1/30 s each.
// In the menu it waits six seconds (in real time, so the promo download can come back), presses
// Play once, then plays on without touching until the game-over panel is up.
using System;
using System.Threading;
using UnityEngine;

class Program {

	static void Main () {
		Escenas.Registrar();
		Application.LoadLevel("Splash");
		string escena = "";
		int enMenu = 0;
		bool campana = false;
		for (int frame = 0; frame < 40000; frame++) {
			Engine.Step(1 / 30f);
			if (Application.loadedLevelName != escena) {
				escena = Application.loadedLevelName;
				Console.WriteLine("== " + escena + "  Vidas " + PlayerPrefs.GetInt("Vidas") + "  Score " + PlayerPrefs.GetInt("Score")
					+ "  Dificultad " + PlayerPrefs.GetInt("Dificultad") + "  NextJuego " + PlayerPrefs.GetString("NextJuego"));
			}
			if (escena == "MenuPrincipal" && enMenu >= 0) {
				Thread.Sleep(33);
				if (++enMenu == 180) {
					Console.WriteLine("   UltimaDescarga " + PlayerPrefs.GetString("UltimaDescarga") + "  HorasPromo " + PlayerPrefs.GetString("HorasPromo").Replace("\n", " "));
					enMenu = -1;
					GameManager.Instance.IniciaJuego();
				}
			}
			if (AudioManager.Instance != null && AudioManager.Instance.campanazo.isPlaying != campana) {
				campana = !campana;
				Console.WriteLine(campana ? "   Campanazo: the bell rings" : "   Campanazo: the bell stops");
			}
			LoseScreen lose = UnityEngine.Object.FindObjectOfType<LoseScreen>();
			if (lose != null && lose.googlePlay.activeSelf) {
				Console.WriteLine("   Game over: HighScore " + PlayerPrefs.GetInt("HighScore"));
				return;
			}
		}
	}
}
