namespace jalraren.Droid
{
    /// <summary>
    /// Names the Android side uses: the log tag and the notification channel (its id and its name).
    /// </summary>
    public static class AppConstants
    {
        public static string DebugTag { get; set; } = "JalraRen";
        public static string NotificationChannelName { get; set; } = "JalraRenChannel";
    }
}
