/*
 * Holds one AudioSource per game sound and plays or stops each through its own method, living in a
 * single instance kept across scene loads. The first AudioManager to wake claims Instance and is
 * kept. Any later one destroys its own object, so a builder that creates another does not double
 * the sounds. The mute choice is stored in PlayerPrefs under Mute and reapplied to
 * AudioListener.volume when the kept instance wakes.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance{get; private set;}

	//Un AudioSource por sonido
	public AudioSource menuSong, mainSong, botonClick, campanazo, saucePush, saucePushHot, picante, stackLoop, fallStack,
		chaChing, burningBurger, flameBurguer, flipBurger, ketchup, noise, ecuaGuitar, ganaSonido, perdisteTrebol;

	void Awake()
	{
		//El primero se queda entre escenas, una copia posterior se destruye
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		if (PlayerPrefs.GetInt("Mute") == 1)
		{
			// Only a stored 1 mutes; 0 or an unset key leaves the volume as it is.
			AudioListener.volume = 0;
		}
	}

	public void Mute()
	{
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("Mute", 1);
	}

	public void UnMute()
	{
		AudioListener.volume = 1;
		PlayerPrefs.SetInt("Mute", 0);
	}

	public void PlayBotonClick() { botonClick.Play(); }
	public void PlayBurningBurger() { burningBurger.Play(); }
	public void PlayCampanazo() { campanazo.Play(); }
	public void PlayChaChing() { chaChing.Play(); }
	public void PlayFallStack() { fallStack.Play(); }
	public void PlayFlameBurguer() { flameBurguer.Play(); }
	public void PlayFlipBurger() { flipBurger.Play(); }
	public void PlayGanaSonido() { ganaSonido.Play(); }
	public void PlayNoise() { noise.Play(); }
	public void PlayPerdisteTrebol() { perdisteTrebol.Play(); }
	public void PlaySaucePush() { saucePush.Play(); }
	public void PlaySaucePushHot() { saucePushHot.Play(); }
	public void PlayStackLoop() { stackLoop.Play(); }

	public void StopBurningBurger() { burningBurger.Stop(); }
	public void StopCampanazo() { campanazo.Stop(); }
	public void StopEcuaGuitar() { ecuaGuitar.Stop(); }
	public void StopFlameBurguer() { flameBurguer.Stop(); }
	public void StopKetchup() { ketchup.Stop(); }
	public void StopMainSong() { mainSong.Stop(); }
	public void StopMenuSong() { menuSong.Stop(); }
	public void StopNoise() { noise.Stop(); }
	public void StopPicante() { picante.Stop(); }
	public void StopStackLoop() { stackLoop.Stop(); }
}
