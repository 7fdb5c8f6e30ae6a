/*
 * Toggles game sound from a pair of on and off buttons, starting from the saved Mute value, and
 * calls AudioManager's mute or unmute at the end of the frame.
 */
using UnityEngine;
using System.Collections;

public class SoundButton : MonoBehaviour {
	
	public GameObject buttonSoundOn, buttonSoundOff;
	private bool sonido;
	
	// Use this for initialization
	void Start () {
	// Any Mute value other than 1 counts as sound on, but only 1 and 0 set the buttons, so other
	// values leave both as placed.
	sonido = PlayerPrefs.GetInt("Mute") != 1;
		if(PlayerPrefs.GetInt("Mute")== 1){
			buttonSoundOff.SetActive(true);
			buttonSoundOn.SetActive(false);
		}else if(PlayerPrefs.GetInt("Mute")== 0){
			buttonSoundOff.SetActive(false);
			buttonSoundOn.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void EncendidoApagado()
	{
		StartCoroutine(CambiarBoton());
	}
	
	IEnumerator CambiarBoton()
	{
		sonido = ! sonido;
		
		if(sonido)
		{
			buttonSoundOff.SetActive(false);
			buttonSoundOn.SetActive(true);
			StartCoroutine(EncenderSonido());
		}
		else
		{
			buttonSoundOn.SetActive(false);
			buttonSoundOff.SetActive(true);
			StartCoroutine(ApagarSonido());
		}
		
		yield return new WaitForEndOfFrame();
	}
	
	IEnumerator ApagarSonido()
	{
		yield return new WaitForEndOfFrame();
		AudioManager.Instance.Mute();
	}
	
	IEnumerator EncenderSonido()
	{
		yield return new WaitForEndOfFrame();
		AudioManager.Instance.UnMute();
	}
}
