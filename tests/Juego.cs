// Plays the game as the player does: from Splash, on the example's scenes, a frame at a time.
using System;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Juego {

	/// <summary>
	/// Each name is both a scene and a PlayerPrefs key.
	/// </summary>
	public static readonly string[] Minis = { "Hamburguesa", "Decorar", "Cambio", "Stack", "Wings", "Cervezas", "Ecualizador" };

	// From Splash to the menu, then to the scene asked for, at that difficulty; its Start has run.
	// The promo download goes to a closed port here, so it fails.
	public static void Abre (string escena, int dificultad = 0) {
		// Port 9 is closed, so the download fails at once without network.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Engine.Reset();
		Escenas.Registrar();
		Application.LoadLevel("Splash");
		// Splash needs two frames to run and load the menu.
		Frames(2);
		// Set after Splash, which resets Dificultad to 0.
		PlayerPrefs.SetInt("Dificultad", dificultad);
		if (escena != "MenuPrincipal") {
			Application.LoadLevel(escena);
			Frames(1);
		}
		// One more frame, so the scene's Start has run.
		Frames(1);
		Assert.Equal(escena, Application.loadedLevelName);
	}

	public static void Frames (int n) {
		// A fixed step of 1/30 s, so 30 frames are one second of game time.
		for (int i = 0; i < n; i++) Engine.Step(1 / 30f);
	}

	// Steps frames until the condition holds, for at most the seconds given.
	public static bool Hasta (Func<bool> condicion, float segundos) {
		// For example, 0.5 s allows 15 frames; the condition is read once more so the result
		// reflects the last frame.
		for (int i = 0; i < segundos * 30 && !condicion(); i++) Engine.Step(1 / 30f);
		return condicion();
	}

	public static string Siguiente (float segundos) {
		string escena = Application.loadedLevelName;
		// Gives the same scene back if nothing loads in time.
		Hasta(() => Application.loadedLevelName != escena, segundos);
		return Application.loadedLevelName;
	}

	public static void Toca (GameObject g, TouchPhase fase = TouchPhase.Began, int taps = 1) {
		Input.touches.Add(new Touch { phase = fase, tapCount = taps, position = g.transform.position });
	}
}
