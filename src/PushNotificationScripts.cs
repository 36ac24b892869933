/*
 * At startup, registers with the GameThrive push service using an app ID, a Google project number
 * and a callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushNotificationScripts : MonoBehaviour
{

    private string GameThriveAppID = "YOUR_GAMETHRIVE_APP_ID";
    private string GoogleAppID = "YOUR_GOOGLE_PROJECT_NUMBER";
    // Use this for initialization

    void Start()
    {
        GameThrive.Init(GameThriveAppID, GoogleAppID, HandleNotification);
    }
    /// <summary>
    /// Only the message text is logged; additionalData and isActive are ignored.
    /// </summary>
    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        Debug.Log("hello" + message);

    }
    // Update is called once per frame
    void Update()
    {

    }
}
