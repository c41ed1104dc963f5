// Stand-in for the OneSignal push SDK, a push service that can't be had here: it logs the start;
// no notification ever arrives.
using UnityEngine;

// OneSignalScript names this namespace; nothing in it is called.
namespace OneSignalPush.MiniJSON { }

public class OSNotificationOpenedResult { }

public class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public enum OSInFocusDisplayOption { Notification }

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static Builder StartInit(string appId)
    {
        Debug.Log("OneSignal başlatılıyor: " + appId);
        return new Builder();
    }

    public class Builder
    {
        public Builder HandleNotificationOpened(NotificationOpened handler) => this;
        public void EndInit() => Debug.Log("OneSignal başlatıldı");
    }
}
