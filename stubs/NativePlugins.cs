// Stand-ins for the Android and iOS native plug-ins: Google Play sign-in and leaderboards, and the
// phone's local notifications. Plain: they keep what was asked and say it with Debug.Log.
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection {
	public static GPConnectionState state;
	public static GooglePlayConnection instance = new GooglePlayConnection();
	/// <summary>
	/// Connecting succeeds at once in this stub; the plug-in's real sign-in completes later,
	/// through its callback.
	/// </summary>
	public void connect() { state = GPConnectionState.STATE_CONNECTED; Debug.Log("Google Play: connected"); }
}

public class GooglePlayManager {
	public static GooglePlayManager instance = new GooglePlayManager();
	public string shownLeaderBoard;
	public void showLeaderBoardById(string leaderboardId) { shownLeaderBoard = leaderboardId; Debug.Log("Google Play: leaderboard " + leaderboardId); }
}

public class AndroidNotificationManager {
	public static AndroidNotificationManager instance = new AndroidNotificationManager();
	public List<string> scheduled = new List<string>();

	public int ScheduleLocalNotification(string title, string message, int seconds) {
		scheduled.Add(title + " " + message + " in " + seconds + " s");
		Debug.Log("Notification: " + scheduled[scheduled.Count - 1]);
		return scheduled.Count;
	}

	public void CancelAllLocalNotifications() { scheduled.Clear(); Debug.Log("Notifications: all cancelled"); }
}

// The iOS plug-in's base for its feature samples.
public class BaseIOSFeaturePreview : MonoBehaviour { }
