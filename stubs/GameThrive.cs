// Stand-in for the GameThrive push notification plugin: no push service is reached. Init logs and keeps
// the callback; the host hands it a notification with Receive.
using System.Collections.Generic;
using UnityEngine;

public class GameThrive
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	static NotificationReceived received;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		Debug.Log("GameThrive: registered " + appId);
		received = inNotificationDelegate;
	}

	/// <summary>A notification arriving while the game runs; dropped when nothing has registered.</summary>
	public static void Receive(string message)
	{
		if (received != null)
			received(message, new Dictionary<string, object>(), true);
	}
}
