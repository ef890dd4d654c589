// Stand-in for the phone's local-notification service (Plugin.LocalNotifications): instead of
// scheduling a notification, each call writes one line to standard output.
using System;

namespace Plugin.LocalNotifications
{
    public static class CrossLocalNotifications
    {
        public static LocalNotifications Current { get; } = new LocalNotifications();
    }

    public class LocalNotifications
    {
        public void Show(string title, string body, int id, DateTime notifyTime)
        {
            Console.WriteLine("notification {0} at {1:HH:mm:ss}: {2} | {3}", id, notifyTime, title, body);
        }
    }
}
