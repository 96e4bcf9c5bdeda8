// Stand-in for the Android notification service of the Simple Android Notifications plug-in:
// nothing reaches a phone; reminders are kept in memory, so the game and its tests can see what is due.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        /// <summary>
        /// The reminders waiting to be shown, by Id, each with the time it is due.
        /// </summary>
        public static readonly Dictionary<int, KeyValuePair<DateTime, NotificationParams>> Pending = new Dictionary<int, KeyValuePair<DateTime, NotificationParams>>();

        /// <summary>
        /// Schedules the reminder at now + Delay; a later one with the same Id replaces it.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            DateTime due = DateTime.UtcNow + notificationParams.Delay;
            Pending[notificationParams.Id] = new KeyValuePair<DateTime, NotificationParams>(due, notificationParams);
            Debug.Log("Notification " + notificationParams.Id + " due " + due.ToString("u") + ": " + notificationParams.Title + " - " + notificationParams.Message);
        }

        public static void CancelAll()
        {
            Pending.Clear();
        }
    }
}
