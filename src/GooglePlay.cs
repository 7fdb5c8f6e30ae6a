/*
 * Starts a Google Play Games connection on Awake when the plugin reports it is not already
 * connected, and showLeaderBoard opens the leaderboard whose id is in LEADERBOARD_ID.
 */
using UnityEngine;

public class GooglePlay : MonoBehaviour {

    private const string LEADERBOARD_NAME = "leaderboard Test";
    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    void Awake(){
        Debug.Log("GooglePlayManager State  -> " + GooglePlayConnection.state);
        if(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
            GooglePlayConnection.instance.connect();
        }
        
    }

    void Start () {
    }
	
	void Update () {
	}

    public void showLeaderBoard()
    {
        GooglePlayManager.instance.showLeaderBoardById(LEADERBOARD_ID);
    }

    private void submitScore() {

    }
}
