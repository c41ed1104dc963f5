/*
 * Starts OneSignal push on Start with a handler for opened notifications, keeps this object across
 * scene loads, and shows pushes as system notifications while the app is in focus.
 */
using UnityEngine;
using OneSignalPush.MiniJSON;

public class OneSignalScript : SingletonComponent<OneSignalScript>
{

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID").HandleNotificationOpened(HandleNotificationOpened).EndInit();
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

    }


    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
    }
}
