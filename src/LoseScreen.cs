/*
 * Shows the result of a lost round from the saved Vidas count: a life-loss animation, then either
 * an automatic move to the next scene or, when no lives remain, the game-over buttons. Button
 * handlers play a click, then either reach leaderboard or sharing calls, or store PlayAgain and
 * NextJuego before loading Splash.
 */
using UnityEngine;
using System.Collections;

public class LoseScreen : MonoBehaviour {
	
	public GameObject animation1, animation2, animation3, animation4, uiGameOver, gameCenter, gameCenter43,googlePlay, googlePlay43;
	
	public GameObject uiRoot4x3;
	public Animator botonesAnim, gameOverAnim, botonesAnim4x3, gameOverAnim4x3;
	
	private bool _gameOver;

	// Use this for initialization
	void Start () {
		// Vidas 3, 2, 1 and 0 pick animation1 to animation4; any other value shows none.
		int vidasGuardadas = PlayerPrefs.GetInt("Vidas");
		if(vidasGuardadas == 3){
			Invoke("SoundTrebol", 0.35f);
			animation1.SetActive (true);
		}else if(vidasGuardadas == 2){
			Invoke("SoundTrebol", 0.35f);
			animation2.SetActive (true);
		}else if(vidasGuardadas == 1){
			Invoke("SoundTrebol", 0.35f);
			animation3.SetActive (true);
		}else if(vidasGuardadas == 0){
			Invoke("SoundTrebol", 0.35f);
			animation4.SetActive (true);
		}
		
		if(vidasGuardadas <= 0)
		{
			GameCenterBK.Instance.getHighScore();
			StartCoroutine(ShowGameOver());
		}
		
		// ShowGameOver sets _gameOver before its first wait, and StartCoroutine runs it that far
		// at once, so this branch runs only while lives remain.
		if(!_gameOver)
		{
			Animator GameOverA = gameOverAnim.GetComponent<Animator>();
			Animator botonesA = botonesAnim.GetComponent<Animator>();
			StartCoroutine(nextJuego());
			
		}
	}
	public void SoundTrebol(){
		AudioManager.Instance.PlayPerdisteTrebol();
	}
	
	
	public void PressPlayAgain()
	{
		PlayerPrefs.SetInt("PlayAgain", 1);
		PlayerPrefs.SetString("NextJuego", "Splash");
		StartCoroutine(nextJuego());
		PlayerPrefs.SetInt("Dificultad", 0);
		
		AudioManager.Instance.PlayBotonClick();
		
		AudioManager.Instance.StopMenuSong();
	}
	
	public void PressMenu()
	{
		PlayerPrefs.SetInt("PlayAgain", 0);
		PlayerPrefs.SetString("NextJuego", "Splash");
		
		StartCoroutine(nextJuego());
		
		AudioManager.Instance.PlayBotonClick();
	}
	public void PressGameCenter(){
		AudioManager.Instance.PlayBotonClick();
		GameCenterBK.Instance.ShowLeaderboard();
	}
	
	public void PressTwitter(){
		AudioManager.Instance.PlayBotonClick();
		GameCenterBK.Instance.postHighScoreTwitter();
	}
	public void PressFacebook(){
		AudioManager.Instance.PlayBotonClick();
		GameCenterBK.Instance.postHighScoreFacebook();
	}
	
	IEnumerator ShowGameOver()
	{
		_gameOver = true;
		
		yield return new WaitForSeconds(1.2f);
		AudioManager.Instance.StopMainSong();
		gameCenter.SetActive(false);
		gameCenter43.SetActive(false);
		googlePlay.SetActive(true);
		googlePlay43.SetActive(true);
		// Only the animators under whichever layout is active are triggered, either uiRoot4x3 or
		// the default one.
		if(uiRoot4x3.activeSelf){
			botonesAnim4x3.SetBool("AnimBotonesCuatres", true);
			gameOverAnim4x3.SetBool("AnimGameOverTextCuatres", true);
		}else{
			gameOverAnim.SetBool("AnimGameOverText", true);
			botonesAnim.SetBool("AnimBotones", true);
		}
		
		
	}
	
	IEnumerator nextJuego()
	{
		// The name is read before the wait, so the scene stored when the coroutine starts is the
		// one loaded 1.2 seconds later.
		string juego = PlayerPrefs.GetString("NextJuego");
		
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel(juego);
	}
}
