using UnityEngine;

public class ShowGameC : MonoBehaviour {
	
	public bool showLeaderboard;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The inspector flag decides whether this button opens the leaderboard or achievements.
	/// </summary>
	public void showGame(){
		if(showLeaderboard){
			GameCenterBK.Instance.ShowLeaderboard();
			Debug.Log("Muestra LB");
		}else{
			GameCenterBK.Instance.ShowAchievment();
		}
	}
}
