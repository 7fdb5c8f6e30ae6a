// The host's part for the scenes, which are not written: each builder creates the objects that a
// scene's scripts use and wires their public fields, as the Unity editor would. Art is a blank
// placeholder: sprites are empty.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers with Engine one builder per scene name; when that scene loads, its builder creates the
/// GameObjects and components the scene's scripts expect and fills their public fields. Minigame
/// builders start from Minijuego, which makes the shared GameManager, time bar, input and
/// instructions, then set their own flag on that GameManager and add their pieces. Template objects
/// are pulled out of the scene with Engine.Prefab, so only their copies run. Builders run while
/// Engine is loading, so no Awake happens until the whole scene exists.
/// </summary>
public static class Escenas {

	public static void Registrar () {
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("MenuPrincipal", MenuPrincipal);
		Engine.RegisterScene("Wings", Wings);
		Engine.RegisterScene("Stack", Stack);
		Engine.RegisterScene("Cambio", delegate { Minijuego().cambio = true; });
		Engine.RegisterScene("Decorar", Decorar);
		Engine.RegisterScene("Hamburguesa", Hamburguesa);
		Engine.RegisterScene("Cervezas", Cervezas);
		Engine.RegisterScene("Ecualizador", delegate { Minijuego().ecualizador = true; });
		Engine.RegisterScene("Win", delegate { Cablear(new GameObject("WinScreen").AddComponent<WinScreen>()); });
		Engine.RegisterScene("WinScore", WinScore);
		Engine.RegisterScene("Lose", Lose);
	}

	static GameObject Objeto (string nombre, float x, float y) {
		GameObject g = new GameObject(nombre);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// With no offset the box is centred on the object, and ancho and alto are its full sizes: 1 x
	/// 1 at (-2, -2) covers -2.5 to -1.5 on both axes, which is where a touch hits it.
	/// </summary>
	static GameObject Tocable (string nombre, float x, float y, float ancho, float alto) {
		GameObject g = Objeto(nombre, x, y);
		g.AddComponent<BoxCollider2D>().size = new Vector3(ancho, alto, 0);
		return g;
	}

	// Each GameObject field gets an inactive object of its name, each Animator field an Animator.
	static void Cablear (MonoBehaviour script) {
		// GetFields without flags sees only public instance fields. Fields of any other type keep
		// their defaults, and the GameObject ones start inactive.
		foreach (FieldInfo f in script.GetType().GetFields()) {
			if (f.FieldType == typeof(GameObject)) {
				GameObject g = new GameObject(f.Name);
				g.SetActive(false);
				f.SetValue(script, g);
			} else if (f.FieldType == typeof(Animator)) {
				f.SetValue(script, new GameObject(f.Name).AddComponent<Animator>());
			}
		}
	}

	static void Splash () {
		new GameObject("RestartMiniGames").AddComponent<RestartMiniGames>();
		GameObject audio = new GameObject("AudioManager");
		AudioManager am = audio.AddComponent<AudioManager>();
		foreach (FieldInfo f in typeof(AudioManager).GetFields())
			if (f.FieldType == typeof(AudioSource)) f.SetValue(am, audio.AddComponent<AudioSource>());
		// This is set after the source was added, yet still in time: Awake is held back until the
		// builder ends, and AudioSource plays in Awake when playOnAwake is set.
		am.menuSong.playOnAwake = true;
		new GameObject("GameCenterBK").AddComponent<GameCenterBK>();
	}

	static void MenuPrincipal () {
		new GameObject("GameManager").AddComponent<GameManager>().tiempoBarra = new GameObject("TiempoBarra");
		new GameObject("MenuButtons").AddComponent<MenuButtons>();
		SoundButton sonido = new GameObject("SoundButton").AddComponent<SoundButton>();
		sonido.buttonSoundOn = new GameObject("SoundOn");
		sonido.buttonSoundOff = new GameObject("SoundOff");
		GameObject campana = new GameObject("BotonCampana");
		UISprite boton = campana.AddComponent<UISprite>();
		campana.AddComponent<UIButton>();
		WebServiceConnection ws = new GameObject("WebServiceConnection").AddComponent<WebServiceConnection>();
		// One UISprite, the bell button's, is shared by WebServiceConnection and GlobosManager.
		ws.boton = boton;
		ws.campanaAnim = new GameObject("Campana").AddComponent<UISpriteAnimation>();
		ws.campanaAnim.frames = 8;
		GlobosManager globos = new GameObject("GlobosManager").AddComponent<GlobosManager>();
		globos.botonCampana = boton;
		globos.globoNotificacion = new GameObject("GloboCampana");
		globos.globoNotificacion.AddComponent<UISpriteAnimation>().frames = 8;
		globos.globoScore = new GameObject("GloboScore");
		globos.globoScore.AddComponent<UISpriteAnimation>().frames = 8;
		new GameObject("NotificationManager").AddComponent<NotificationManager>();
		new GameObject("GooglePlay").AddComponent<GooglePlay>();
		new GameObject("Leaderboard").AddComponent<ShowGameC>().showLeaderboard = true;
		new GameObject("Logros").AddComponent<ShowGameC>();
	}

	// What every minigame has: its GameManager playing, the time bar, the input and the instructions.
	static GameManager Minijuego () {
		// The returned GameManager is already playing, with touch enabled on the InputManager.
		// Cambio and Ecualizador add only their flag.
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.tiempoBarra = Objeto("TiempoBarra", 0, 4);
		gm.playing = true;
		new GameObject("InputManager").AddComponent<InputManager>().cantouch = true;
		Objeto("Instrucciones", 0, 10).AddComponent<Instrucciones>().pos = new Vector3(0, 0, 0);
		return gm;
	}

	static void Wings () {
		GameManager gm = Minijuego();
		gm.wings = true;
		gm.termometroWings = Objeto("Termometro", -4, 0);
		gm.termometroWings.AddComponent<Termometro>();
		gm.flechaWings = Objeto("Flecha", 0, -3);
		HeightPos flecha = gm.flechaWings.AddComponent<HeightPos>();
		flecha.minX = -2;
		flecha.maxX = 2;
		gm.alitas = Objeto("Alitas", 0, 0).AddComponent<SpriteRenderer>();
		GameObject splash = new GameObject("Salpicadura");
		splash.AddComponent<SplashAnim>().timeAnim = 0.5f;
		// Out of the scene, the splash never wakes or updates itself. Any copy made from it with
		// Instantiate gets its own SplashAnim clone with timeAnim 0.5.
		Engine.Prefab(splash);
		Salsa("SalsaPicante", -2, true, splash, gm.alitas);
		Salsa("SalsaSuave", 2, false, splash, gm.alitas);
	}

	static void Salsa (string nombre, float x, bool picante, GameObject splash, SpriteRenderer alitas) {
		GameObject g = Tocable(nombre, x, -2, 1, 1);
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		Sauce s = g.AddComponent<Sauce>();
		s.salsa = picante;
		s.pressedSprite = new Sprite();
		s.splash = splash;
		s.SpawnPoint = Objeto("SpawnPoint", x, -1).transform;
		s.alitas = alitas;
	}

	// The pile turns about its base; tilted some 30 degrees, it touches a ground on that side.
	static void Stack () {
		GameManager gm = Minijuego();
		gm.stack = true;
		gm.stack1 = Objeto("Pila", 0, 0);
		gm.stack1.AddComponent<StackPile>();
		gm.stack1.AddComponent<Glass>();
		// The 1 x 4 box with offset (0, 2) runs from the base up to y 4. Corners turns offset and
		// size about the position, so tilting the object swings the box about its base. Its top
		// left corner (-0.5, 4) reaches Ground1's right edge at x -2.5 near 31 degrees of positive
		// z rotation.
		BoxCollider2D pila = gm.stack1.AddComponent<BoxCollider2D>();
		pila.size = new Vector3(1, 4, 0);
		pila.offset = new Vector3(0, 2, 0);
		foreach (string suelo in new string[] { "Ground1", "Ground2" }) {
			// Each ground is a 1 x 4 trigger at x -3 or 3, tagged with its name, covering y 0 to 4
			// like the upright pile.
			GameObject g = Tocable(suelo, suelo == "Ground1" ? -3 : 3, 2, 1, 4);
			g.tag = suelo;
			g.GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}

	static void Decorar () {
		GameManager gm = Minijuego();
		gm.decora = true;
		gm.decora1 = new GameObject("Decora1");
		gm.decora2 = new GameObject("Decora2");
		gm.decora3 = new GameObject("Decora3");
		gm.decora1.SetActive(false);
		gm.decora2.SetActive(false);
		gm.decora3.SetActive(false);
	}

	static void Hamburguesa () {
		GameManager gm = Minijuego();
		gm.hamburguesa = true;
		HamburgesaGameManager hm = gm.gameObject.AddComponent<HamburgesaGameManager>();
		hm.min = 1;
		hm.max = 4;
		hm.tiempoQuemado = 3;
		GameObject humo = new GameObject("Humo");
		Engine.Prefab(humo);
		hm.dosXdos = Parrilla(2, humo);
		hm.tresXtres = Parrilla(3, humo);
		hm.cuatroXcuatro = Parrilla(4, humo);
	}

	// A grill of n x n burgers, off until the difficulty turns it on.
	static GameObject Parrilla (int n, GameObject humo) {
		GameObject parrilla = new GameObject("Parrilla" + n);
		parrilla.SetActive(false);
		HamburM hm = parrilla.AddComponent<HamburM>();
		hm.hamburguesas = new List<GameObject>();
		for (int i = 0; i < n * n; i++) {
			// Burger i takes column i % n and row i / n, 1.5 apart from (-2, -2): for n = 3,
			// burger 5 lands at (1, -0.5).
			GameObject h = Tocable("Hamburguesa", i % n * 1.5f - 2, i / n * 1.5f - 2, 1, 1);
			// Under the inactive grill the burgers are not active in the hierarchy, so they wake
			// only when the grill is set active.
			h.transform.parent = parrilla.transform;
			h.AddComponent<SpriteRenderer>();
			h.AddComponent<Animator>();
			h.AddComponent<HamburgesaBehaviour>().humo = humo;
			hm.hamburguesas.Add(h);
		}
		return parrilla;
	}

	static void Cervezas () {
		GameManager gm = Minijuego();
		gm.cervezas = true;
		gm.CervManager = new GameObject("CervManager");
		gm.CervManager.AddComponent<GameManagerCervezas>().cerveza = Objeto("Cerveza", -6, 0);
	}

	static void WinScore () {
		GameObject score = new GameObject("Score");
		score.AddComponent<UILabel>();
		score.AddComponent<Score>();
		Objeto("ScoreWin", 0, 0).AddComponent<ScoreWin>().PilaMonedas = Objeto("PilaMonedas", 0, -6);
	}

	static void Lose () {
		LoseScreen lose = new GameObject("LoseScreen").AddComponent<LoseScreen>();
		// Cablear runs first so these objects exist to be switched on. Every other GameObject
		// field it fills stays inactive.
		Cablear(lose);
		lose.uiGameOver.SetActive(true);
		lose.gameCenter.SetActive(true);
		lose.gameCenter43.SetActive(true);
	}
}
