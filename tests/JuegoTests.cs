/*
 * Whole-game facts for the session flow, menu, game choice, timer bar, win and lose screens, sound
 * toggle, balloons, instructions panel, leaderboards and sharing. Each fact opens with Juego.Abre,
 * which resets the engine and walks in from Splash. It then sets PlayerPrefs, calls scene scripts
 * directly and steps frames so Update, coroutines and scene loads run. Juego.Siguiente waits for
 * the next scene change and returns the loaded scene's name, which is still the old one if time
 * ran out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JuegoTests {

	[Fact]
	public void Sesion_SplashReiniciaYAbreElMenuODeNuevoUnMinijuego () {
		Juego.Abre("MenuPrincipal");
		// This is the state left by a finished run with PlayAgain set. One Splash visit is
		// expected to start afresh with 4 lives and every other counter at 0, loading a minigame
		// directly.
		PlayerPrefs.SetInt("Vidas", 1);
		PlayerPrefs.SetInt("Score", 700);
		PlayerPrefs.SetInt("Dificultad", 3);
		PlayerPrefs.SetInt("ConteoMini", 3);
		PlayerPrefs.SetInt("Wings", 2);
		PlayerPrefs.SetInt("PlayAgain", 1);
		Application.LoadLevel("Splash");
		Juego.Frames(2);
		string juego = PlayerPrefs.GetString("NextJuego");
		Assert.Equal(juego, Application.loadedLevelName);
		Assert.Contains(juego, Juego.Minis);
		Assert.Equal(3, PlayerPrefs.GetInt(juego));
		// Wings was 2, but it is only checked for 0 when it isn't the chosen game, because the
		// chosen game reads 3.
		Assert.Equal(new[] { 4, 0, 0, 0, 0, 0 }, new[] { PlayerPrefs.GetInt("Vidas"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Dificultad"),
			PlayerPrefs.GetInt("ConteoMini"), PlayerPrefs.GetInt("PlayAgain"), juego == "Wings" ? 0 : PlayerPrefs.GetInt("Wings") });
	}

	[Fact]
	public void Menu_PlaySuenaCallaYCargaUnMinijuegoQueNoDescansa () {
		Juego.Abre("MenuPrincipal");
		// Only Cambio and Stack are at 0, so one of them must be picked.
		foreach (string m in Juego.Minis) PlayerPrefs.SetInt(m, m == "Cambio" || m == "Stack" ? 0 : 2);
		AudioManager am = AudioManager.Instance;
		am.campanazo.Play();
		Assert.True(am.menuSong.isPlaying);
		GameManager.Instance.IniciaJuego();
		// Play is pressed twice. If the second press picked again, the other free game would also
		// read 3, and the check that it stays 0 would fail.
		GameManager.Instance.IniciaJuego();
		Assert.True(am.botonClick.isPlaying);
		string juego = Juego.Siguiente(1);
		Assert.Equal(PlayerPrefs.GetString("NextJuego"), juego);
		Assert.Equal(3, PlayerPrefs.GetInt(juego));
		Assert.Equal(0, PlayerPrefs.GetInt(juego == "Cambio" ? "Stack" : "Cambio"));
		// Leaving the menu must stop both the menu song and the bell started above.
		Assert.False(am.menuSong.isPlaying || am.campanazo.isPlaying);
	}

	[Fact]
	public void EligeMini_SaltaLosQueDescansan () {
		Juego.Abre("MenuPrincipal");
		foreach (string libre in Juego.Minis) {
			// Each pass leaves one game at 0 and the rest at 1. EligeMini must pick that one and
			// mark it 3.
			foreach (string m in Juego.Minis) PlayerPrefs.SetInt(m, m == libre ? 0 : 1);
			GameManager.Instance.EligeMini();
			Assert.Equal(libre, PlayerPrefs.GetString("NextJuego"));
			Assert.Equal(3, PlayerPrefs.GetInt(libre));
		}
	}

	[Fact]
	public void Dificultad_SubeCadaQuintoInicioYElJugadoDescansa () {
		Juego.Abre("MenuPrincipal");
		GameManager.Instance.IniciaJuego();
		List<string> jugados = new List<string>();
		// These are starts 2 to 5 after the menu's first one. Difficulty is expected to stay 0
		// until the fifth start, then read 1, and no game may come twice.
		for (int inicio = 2; inicio <= 5; inicio++) {
			string juego = Juego.Siguiente(4);
			Juego.Frames(1);
			Assert.DoesNotContain(juego, jugados);
			jugados.Add(juego);
			Assert.Equal(inicio == 5 ? 1 : 0, PlayerPrefs.GetInt("Dificultad"));
			// A win goes Win, then WinScore, then the next game. The two waits pass the first two
			// changes, and the loop's next Siguiente catches the third.
			GameManager.Instance.WinGame();
			Juego.Siguiente(1);
			Juego.Siguiente(2);
		}
	}

	[Fact]
	public void Tiempo_LaBarraDuraMenosConLaDificultad () {
		// These are the bar lengths for difficulties 0 to 3. After 29 frames, just under a second,
		// the y scale should read (total − 1) / total to two decimals: 9/10 = 0.9 at difficulty 0
		// and 3/4 = 0.75 at difficulty 3.
		float[] segundos = { 10, 7.5f, 6, 4 };
		for (int d = 0; d < 4; d++) {
			Juego.Abre("Ecualizador", d);
			Juego.Frames(29);
			Assert.Equal((segundos[d] - 1) / segundos[d], GameManager.Instance.tiempoBarra.transform.localScale.y, 2);
		}
	}

	[Fact]
	public void Ganar_SumaCienCuentaElScoreYSigueElProximo () {
		Juego.Abre("Cambio", 2);
		// A score of 200 plus 100 for the win gives the 300 expected in NextScore and later in
		// Score.
		PlayerPrefs.SetInt("Score", 200);
		GameManager.Instance.agregaCambio(GameManager.Instance.getDineroReq());
		Assert.Equal("Win", Juego.Siguiente(1));
		Juego.Frames(1);
		Assert.True(UnityEngine.Object.FindObjectOfType<WinScreen>().animation6.activeSelf);
		Assert.True(AudioManager.Instance.chaChing.isPlaying);
		Assert.Equal(300, PlayerPrefs.GetInt("NextScore"));
		Assert.Equal("WinScore", Juego.Siguiente(2));
		Juego.Frames(1);
		UILabel score = UnityEngine.Object.FindObjectOfType<UILabel>();
		// The label reads 205 one frame into WinScore and 300 thirty frames later, so it counts up
		// from the old score.
		Assert.Equal("205", score.text);
		Assert.Equal(-2.94f, GameObject.Find("PilaMonedas").transform.position.y, 2);
		Juego.Frames(30);
		Assert.Equal("300", score.text);
		Assert.Equal(300, PlayerPrefs.GetInt("Score"));
		Assert.Equal(PlayerPrefs.GetString("NextJuego"), Juego.Siguiente(3));
	}

	[Fact]
	public void Perder_QuitaUnaVidaYSinVidasTerminaConSusBotones () {
		Juego.Abre("Ecualizador");
		// At difficulty 0 the bar lasts 10 s, so 11 s is enough to lose. One life is taken,
		// leaving 3.
		Assert.Equal("Lose", Juego.Siguiente(11));
		Assert.Equal(3, PlayerPrefs.GetInt("Vidas"));
		LoseScreen lose = UnityEngine.Object.FindObjectOfType<LoseScreen>();
		Juego.Frames(12);
		Assert.True(lose.animation1.activeSelf && AudioManager.Instance.perdisteTrebol.isPlaying);
		Assert.Equal(PlayerPrefs.GetString("NextJuego"), Juego.Siguiente(1));

		// With no lives left, the lose screen is expected to show the Google Play button but not
		// the Game Center one, and to raise HighScore from 500 to the 700 score and report 700.
		PlayerPrefs.SetInt("Vidas", 0);
		PlayerPrefs.SetInt("Score", 700);
		PlayerPrefs.SetInt("HighScore", 500);
		Application.LoadLevel("Lose");
		Juego.Frames(40);
		lose = UnityEngine.Object.FindObjectOfType<LoseScreen>();
		Assert.Equal("Lose", Application.loadedLevelName);
		Assert.True(lose.animation4.activeSelf && lose.googlePlay.activeSelf && !lose.gameCenter.activeSelf);
		Assert.True(lose.gameOverAnim.GetBool("AnimGameOverText") && lose.botonesAnim.GetBool("AnimBotones"));
		Assert.Equal(700, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(700, Social.reportedScore);
		lose.PressGameCenter();
		Assert.Equal("leaderboard", Social.shown);
		lose.PressTwitter();
		Assert.StartsWith("https://twitter.com/", Application.openedURL);
		Assert.Contains("700", Application.openedURL);
		lose.PressFacebook();
		Assert.StartsWith("https://www.facebook.com/", Application.openedURL);
		// Play again passes through Splash into a minigame, while Menu passes through Splash back
		// to MenuPrincipal.
		lose.PressPlayAgain();
		Assert.Equal("Splash", Juego.Siguiente(2));
		Assert.Contains(Juego.Siguiente(1), Juego.Minis);

		PlayerPrefs.SetInt("Vidas", 0);
		Application.LoadLevel("Lose");
		Juego.Frames(2);
		UnityEngine.Object.FindObjectOfType<LoseScreen>().PressMenu();
		Assert.Equal("Splash", Juego.Siguiente(2));
		Assert.Equal("MenuPrincipal", Juego.Siguiente(1));
	}

	[Fact]
	public void Sonido_ElBotonMuestraElEstadoGuardadoQueDuraEntreEscenas () {
		Juego.Abre("MenuPrincipal");
		// Muting sets Mute to 1 and volume to 0. After a reload, the button must show the off
		// state read back from PlayerPrefs.
		UnityEngine.Object.FindObjectOfType<SoundButton>().EncendidoApagado();
		Juego.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Assert.Equal(0, AudioListener.volume);
		Application.LoadLevel("MenuPrincipal");
		Juego.Frames(2);
		SoundButton boton = UnityEngine.Object.FindObjectOfType<SoundButton>();
		Assert.True(boton.buttonSoundOff.activeSelf && !boton.buttonSoundOn.activeSelf);
		boton.EncendidoApagado();
		Juego.Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(boton.buttonSoundOn.activeSelf && !boton.buttonSoundOff.activeSelf);
	}

	[Fact]
	public void Globos_TrasEsperarSeMuestranYElDeLaCampanaSigueAlBoton () {
		Juego.Abre("MenuPrincipal");
		GlobosManager globos = UnityEngine.Object.FindObjectOfType<GlobosManager>();
		// Both balloons appear within 6 s and hide within 3 more.
		Assert.True(Juego.Hasta(() => globos.globoScore.activeSelf, 6));
		Assert.True(globos.globoNotificacion.activeSelf);
		Assert.Equal("D", globos.globoNotificacion.GetComponent<UISpriteAnimation>().namePrefix);
		Assert.True(Juego.Hasta(() => !globos.globoScore.activeSelf && !globos.globoNotificacion.activeSelf, 3));
		// Once the bell is toggled, pressing the notification button brings its balloon back
		// within half a second with another sprite prefix.
		UnityEngine.Object.FindObjectOfType<WebServiceConnection>().ActivarCancelar();
		globos.BotonNotificacionPresionado();
		Assert.True(Juego.Hasta(() => globos.globoNotificacion.activeSelf, 0.5f));
		Assert.Equal("E", globos.globoNotificacion.GetComponent<UISpriteAnimation>().namePrefix);
	}

	[Fact]
	public void Instrucciones_EntranEsperanYVuelven () {
		Juego.Abre("Cambio");
		Transform panel = GameObject.Find("Instrucciones").transform;
		// The panel is at y 0 after 16 frames and still there 54 frames later. It is back at y 10
		// after 26 more frames, 96 frames or 3.2 s in all.
		Juego.Frames(16);
		Assert.Equal(0, panel.position.y, 2);
		Juego.Frames(54);
		Assert.Equal(0, panel.position.y, 2);
		Juego.Frames(26);
		Assert.Equal(10, panel.position.y, 2);
	}

	[Fact]
	public void GooglePlay_ConectaEnElMenuYLosBotonesMuestranLasTablas () {
		Juego.Abre("MenuPrincipal");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		// The connection must also hold after the menu is loaded again.
		Application.LoadLevel("MenuPrincipal");
		Juego.Frames(1);
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		GameObject.Find("Leaderboard").GetComponent<ShowGameC>().showGame();
		Assert.Equal("leaderboard", Social.shown);
		GameObject.Find("Logros").GetComponent<ShowGameC>().showGame();
		Assert.Equal("achievements", Social.shown);
		// The test expects the id GooglePlay holds to reach the plug-in, which records it in
		// shownLeaderBoard.
		UnityEngine.Object.FindObjectOfType<GooglePlay>().showLeaderBoard();
		Assert.Equal("YOUR_LEADERBOARD_ID", GooglePlayManager.instance.shownLeaderBoard);
	}

	[Fact]
	public void Compartir_CadaBotonVaASuRed () {
		Juego.Abre("MenuPrincipal");
		MenuButtons botones = UnityEngine.Object.FindObjectOfType<MenuButtons>();
		botones.PostTwitter();
		// Spaces in the tweet text arrive percent-encoded as %20.
		Assert.Equal("https://twitter.com/intent/tweet?text=Prueba%20social%20sharing", Application.openedURL);
		botones.PostFacebook();
		Assert.StartsWith("https://www.facebook.com/", Application.openedURL);
	}
}
