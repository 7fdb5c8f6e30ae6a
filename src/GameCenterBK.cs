/*
 * Keeps one instance across scenes, as AudioManager does, and hands scores and share texts to the
 * platform. Social takes the leaderboard and achievements, and Application.OpenURL opens the
 * Twitter and Facebook share pages.
 */
using UnityEngine;

public class GameCenterBK : MonoBehaviour {

	public static GameCenterBK Instance{get; private set;}

	public string leaderboardID = "YOUR_LEADERBOARD_ID";

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	//Guarda el mejor puntaje y lo manda al leaderboard
	public void getHighScore()
	{
		// HighScore only rises: a Score of 120 over a HighScore of 90 stores 120, while 80 leaves
		// 90. Either way, the stored HighScore is what gets reported.
		int score = PlayerPrefs.GetInt("Score");
		if (score > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore", score);
		}
		Social.ReportScore(PlayerPrefs.GetInt("HighScore"), leaderboardID, delegate(bool ok) {
			Debug.Log("HighScore enviado: " + ok);
		});
	}

	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public void ShowAchievment()
	{
		Social.ShowAchievementsUI();
	}

	public void postTwitterText(string texto)
	{
		// EscapeDataString keeps spaces, colons and other characters from breaking the query.
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(texto));
	}

	public void postFacebookText(string texto)
	{
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?quote=" + System.Uri.EscapeDataString(texto));
	}

	public void postHighScoreTwitter()
	{
		postTwitterText("Mi mejor puntaje: " + PlayerPrefs.GetInt("HighScore"));
	}

	public void postHighScoreFacebook()
	{
		postFacebookText("Mi mejor puntaje: " + PlayerPrefs.GetInt("HighScore"));
	}
}
