/*
 * Exposes a static instance, set in Awake, that forwards scheduling and cancelling of local
 * notifications to AndroidNotificationManager; SchedNotification passes time last.
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour {
	
	public static NotificationManager Instance{get; private set;}
	
	void Awake()
	{
		Instance = this;
	}
	
	public void CancelNotifications()
	{
		AndroidNotificationManager.instance.CancelAllLocalNotifications();
	}
	
	public void SchedNotification(int time, string titulo, string mensaje)
	{
		AndroidNotificationManager.instance.ScheduleLocalNotification(titulo, mensaje, time);
	}
}
