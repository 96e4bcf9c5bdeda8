namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Named icon resources.
    /// </summary>
    public enum NotificationIcon
    {
        /// <summary>
        /// Each name's position is its numeric value, so new icons should be appended at the end.
        /// </summary>
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }
}
