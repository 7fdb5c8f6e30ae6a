/*
 * Plays each minigame with scripted touches, tilt and direct GameManager calls, checking how its
 * mechanics move and whether Win or Lose follows. Helpers read the Wings temperature off the
 * thermometer's scale, steer it by tapping the two sauces, and find a burger that has turned red
 * and isn't done. Timed losses wait 11 s of frames, past the 10 s bar seen at difficulty 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MinijuegosTests {

	/// <summary>
	/// The thermometer's x scale times 1000, so a scale of 0.5 reads 500.
	/// </summary>
	static float Temperatura () { return GameManager.Instance.termometroWings.transform.localScale.x * 1000; }

	// Taps the sauces to hold the temperature near a target until time runs out; gives the next scene.
	static string JuegaWings (bool enLaBanda) {
		GameManager gm = GameManager.Instance;
		HeightPos flecha = gm.flechaWings.GetComponent<HeightPos>();
		// Maps the arrow's x onto the same 0–1000 range between minX and maxX, so an arrow halfway
		// reads 500.
		float centro = (flecha.transform.position.x - flecha.minX) / (flecha.maxX - flecha.minX) * 1000;
		// To stay out of the band, aim for the end far from the arrow: 50 when it is above 500,
		// otherwise 950.
		float meta = enLaBanda ? centro : centro > 500 ? 50 : 950;
		// A dead zone of ±20 around the target leaves frames untouched. The loop stops after 400
		// frames or when playing ends.
		for (int i = 0; i < 400 && gm.playing; i++) {
			if (Temperatura() < meta - 20) Juego.Toca(GameObject.Find("SalsaPicante"));
			else if (Temperatura() > meta + 20) Juego.Toca(GameObject.Find("SalsaSuave"));
			Juego.Frames(1);
		}
		return Juego.Siguiente(1);
	}

	[Fact]
	public void Wings_LasSalsasMuevenLaTemperaturaYEnLaBandaSeGana () {
		Juego.Abre("Wings");
		GameObject picante = GameObject.Find("SalsaPicante");
		float antes = Temperatura();
		// Untouched, the reading drops 1 per frame: 3 frames, 3 lower.
		Juego.Frames(3);
		Assert.Equal(antes - 3, Temperatura(), 1);
		Juego.Toca(picante);
		Juego.Frames(2);
		Assert.True(Temperatura() > antes);
		// The wings' green channel is expected at 1.4 minus temperature/1000, for example 0.9 at
		// 500.
		Assert.Equal(1.4f - Temperatura() / 1000, GameManager.Instance.alitas.color.g, 3);
		Sprite presionada = picante.GetComponent<Sauce>().pressedSprite;
		Assert.Equal(presionada, picante.GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(GameObject.Find("Salpicadura(Clone)"));
		// Within 15 frames the splash clone is destroyed and the pressed sprite is replaced.
		Juego.Frames(15);
		Assert.Null(GameObject.Find("Salpicadura(Clone)"));
		Assert.NotEqual(presionada, picante.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("Win", JuegaWings(true));
	}

	[Fact]
	public void Wings_FueraDeLaBandaSePierde () {
		Juego.Abre("Wings");
		Assert.Equal("Lose", JuegaWings(false));
	}

	[Fact]
	public void Stack_LaPilaSeMeceYSiAguantaSeGana () {
		Juego.Abre("Stack");
		Transform pila = GameManager.Instance.stack1.transform;
		Juego.Frames(45);
		// After 45 frames the pile must have swayed off zero on its own.
		Assert.NotEqual(0, pila.rotation.eulerAngles.z);
		for (int i = 0; i < 400 && GameManager.Instance.playing; i++) {
			Input.acceleration = new Vector3(pila.rotation.eulerAngles.z > 0 ? 1 : -1, 0, 0);
			Juego.Frames(1);
		}
		Assert.Equal("Win", Juego.Siguiente(1));
	}

	[Fact]
	public void Stack_LaPilaQueTocaElSueloCaeHaciaEseLadoYSePierde () {
		foreach (int lado in new[] { 1, -1 }) {
			Juego.Abre("Stack");
			StackPile pila = GameManager.Instance.stack1.GetComponent<StackPile>();
			// Tilting toward −lado until play stops must leave autoSpeed at 150 toward lado, which
			// is 150 or −150.
			Input.acceleration = new Vector3(-lado, 0, 0);
			Assert.True(Juego.Hasta(() => !GameManager.Instance.playing, 10));
			Assert.Equal(150 * lado, pila.autoSpeed);
			Assert.Equal("Lose", Juego.Siguiente(1));
		}
	}

	[Fact]
	public void Cambio_ElCambioExactoGana () {
		Juego.Abre("Cambio");
		GameManager gm = GameManager.Instance;
		// At difficulty 0 the change asked is 2 to 5. One short keeps the game running, and the
		// last coin makes it exact and wins.
		Assert.InRange(gm.getDineroReq(), 2, 5);
		gm.agregaCambio(gm.getDineroReq() - 1);
		Juego.Frames(1);
		Assert.True(gm.playing);
		gm.agregaCambio(1);
		Assert.Equal("Win", Juego.Siguiente(1));
	}

	[Fact]
	public void Cambio_DeMasOSinTiempoPierdeYLaDificultadPideMas () {
		Juego.Abre("Cambio", 3);
		GameManager gm = GameManager.Instance;
		// At difficulty 3 it is 15 to 19, and one over loses at once.
		Assert.InRange(gm.getDineroReq(), 15, 19);
		gm.agregaCambio(gm.getDineroReq() + 1);
		Assert.Equal("Lose", Juego.Siguiente(1));
		Juego.Abre("Cambio");
		Assert.Equal("Lose", Juego.Siguiente(11));
	}

	[Fact]
	public void Decorar_MuestraElDisenoDeLaDificultadYTerminadoGana () {
		Juego.Abre("Decorar", 1);
		GameManager gm = GameManager.Instance;
		// Difficulty 1 shows only the second design, and difficulty 0 the first.
		Assert.Equal(new[] { false, true, false }, new[] { gm.decora1.activeSelf, gm.decora2.activeSelf, gm.decora3.activeSelf });
		gm.WinGame();
		Assert.Equal("Win", Juego.Siguiente(1));
		Juego.Abre("Decorar");
		Assert.True(GameManager.Instance.decora1.activeSelf);
		Assert.Equal("Lose", Juego.Siguiente(11));
	}

	/// <summary>
	/// A burger counts as red when its material's green is below 1 and it isn't done.
	/// </summary>
	static GameObject Roja (List<GameObject> hamburguesas) {
		return hamburguesas.Find(h => h.GetComponent<SpriteRenderer>().material.color.g < 1 && !h.GetComponent<HamburgesaBehaviour>().done);
	}

	[Fact]
	public void Hamburguesa_VoltearlasTodasATiempoGana () {
		Juego.Abre("Hamburguesa", 1);
		HamburgesaGameManager hm = GameManager.Instance.GetComponent<HamburgesaGameManager>();
		// Difficulty 1 uses the 3×3 grill, and difficulty 0 uses the 2×2 one below.
		Assert.True(hm.tresXtres.activeSelf && !hm.dosXdos.activeSelf && !hm.cuatroXcuatro.activeSelf);
		List<GameObject> hamburguesas = hm.tresXtres.GetComponent<HamburM>().hamburguesas;
		// Up to 150 frames, five seconds, tapping one red burger per frame. Every burger's
		// Animator must end with touched set.
		for (int i = 0; i < 150 && Application.loadedLevelName == "Hamburguesa"; i++) {
			if (Roja(hamburguesas) != null) Juego.Toca(Roja(hamburguesas));
			Juego.Frames(1);
		}
		Assert.Equal("Win", Application.loadedLevelName);
		Assert.True(hamburguesas.TrueForAll(h => h.GetComponent<Animator>().GetBool("touched")));
	}

	// Smoke rises under the burger that burns.
	static bool HumoBajo (GameObject hamburguesa) {
		// Smoke must sit at the burger's exact x and exactly one unit below its y.
		Vector3 bajo = hamburguesa.transform.position;
		return System.Array.Exists(UnityEngine.Object.FindObjectsOfType<Transform>(),
			t => t.gameObject.name == "Humo(Clone)" && t.position.x == bajo.x && t.position.y == bajo.y - 1);
	}

	[Fact]
	public void Hamburguesa_LaVolteadaATiempoNoSeQuemaLaOtraEchaHumoYPierde () {
		Juego.Abre("Hamburguesa");
		List<GameObject> hamburguesas = GameManager.Instance.GetComponent<HamburgesaGameManager>().dosXdos.GetComponent<HamburM>().hamburguesas;
		Assert.True(Juego.Hasta(() => Roja(hamburguesas) != null, 4));
		GameObject volteada = Roja(hamburguesas);
		Juego.Toca(volteada);
		// Another burger must smoke within 6 s while the flame sound plays. The flipped one must
		// not smoke before Lose loads.
		Assert.True(Juego.Hasta(() => hamburguesas.Exists(h => HumoBajo(h)), 6));
		Assert.True(AudioManager.Instance.flameBurguer.isPlaying);
		Assert.True(Juego.Hasta(() => HumoBajo(volteada) || Application.loadedLevelName == "Lose", 2));
		Assert.Equal("Lose", Application.loadedLevelName);
	}

	[Fact]
	public void Cervezas_ServirALosDosLeprechaunsGana () {
		Juego.Abre("Cervezas", 1);
		GameManagerCervezas cm = GameManager.Instance.CervManager.GetComponent<GameManagerCervezas>();
		// Expected values at difficulty 1.
		Assert.Equal(new float[] { 15, 14, 11 }, new[] { cm.velocidad, cm.distanciaLeprechaunDos, cm.distanciaLeprechaunTres });
		Transform cerveza = cm.cerveza.transform;
		float origen = cerveza.position.x;
		Juego.Toca(cm.cerveza);
		Juego.Frames(2);
		Assert.True(cerveza.position.x > origen);
		// The tapped beer slides right and must return to its start within 2 s. A second serve
		// wins.
		Assert.True(Juego.Hasta(() => cerveza.position.x == origen, 2));
		Juego.Toca(cm.cerveza);
		Assert.Equal("Win", Juego.Siguiente(2));
		Juego.Abre("Cervezas");
		Assert.Equal("Lose", Juego.Siguiente(11));
	}

	[Fact]
	public void Ecualizador_SuenaElRuidoYAfinadoGana () {
		Juego.Abre("Ecualizador");
		// The noise plays during the game and stops once Win loads.
		Assert.True(AudioManager.Instance.noise.isPlaying);
		GameManager.Instance.WinGame();
		Assert.Equal("Win", Juego.Siguiente(1));
		Assert.False(AudioManager.Instance.noise.isPlaying);
		Juego.Abre("Ecualizador");
		Assert.Equal("Lose", Juego.Siguiente(11));
	}

	[Fact]
	public void InputManager_ToqueSostenidoDobleYSeleccion () {
		Juego.Abre("Wings");
		InputManager im = InputManager.Instance;
		GameObject salsa = GameObject.Find("SalsaPicante"), otra = GameObject.Find("SalsaSuave");
		Assert.False(im.Select());
		Juego.Toca(salsa);
		// A Began touch counts as touched, touching and a select, and only on its own object.
		Assert.True(im.touched(salsa) && im.touching(salsa) && im.Select());
		Assert.False(im.touched(otra) || im.doubleTap(salsa));
		Input.touches.Clear();
		// A stationary touch with two taps counts as touching and a double tap, but neither
		// touched nor a select.
		Juego.Toca(salsa, TouchPhase.Stationary, 2);
		Assert.True(im.touching(salsa) && im.doubleTap(salsa));
		Assert.False(im.touched(salsa) || im.Select());
		// Once a touch on the other sauce is added, salsa reads as neither touching nor
		// double-tapped.
		Juego.Toca(otra);
		Assert.False(im.touching(salsa) || im.doubleTap(salsa));
		Input.touches.Clear();
		Juego.Toca(salsa);
		// With cantouch off, even a Began touch reads as nothing.
		im.cantouch = false;
		Assert.False(im.touched(salsa) || im.touching(salsa) || im.Select());
	}
}
