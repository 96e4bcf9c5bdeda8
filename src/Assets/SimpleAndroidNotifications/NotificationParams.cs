using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Data for one Android notification. Delay is a TimeSpan, meaning a span of time rather than a
    /// clock time. Sound, vibration and light are on by default and must be set to false to turn
    /// them off.
    /// </summary>
    public class NotificationParams
    {
        /// <summary>
        /// Notification ID.
        /// </summary>
        public int Id;
        
        /// <summary>
        /// Delivery time.
        /// </summary>
        public TimeSpan Delay;
        
        /// <summary>
        /// Title.
        /// </summary>        
        public string Title;

        /// <summary>
        /// Message.
        /// </summary>
        public string Message;

        /// <summary>
        /// Ticker (the scrolling text in the status bar).
        /// </summary>
        public string Ticker;

        /// <summary>
        /// Small icon. Use one of the default values or the name of the drawable resource without the extension.
        /// </summary>
        public NotificationIcon SmallIcon;

        /// <summary>
        /// Small icon color.
        /// </summary>
        public Color SmallIconColor;

        /// <summary>
        /// Large icon.
        /// </summary>
        public string LargeIcon;

        /// <summary>
        /// Sound flag.
        /// </summary>
        public bool Sound = true;

        /// <summary>
        /// Vibrate flag.
        /// </summary>
        public bool Vibrate = true;

        /// <summary>
        /// Light flag.
        /// </summary>
        public bool Light = true;
    }
}
