namespace MELRERO.Data.Protect.DataEntryTypes
{
    /// <summary>
    /// Notification settings; the console names only their type (PolicyAssignmentPresenter), no member of it.
    /// </summary>
    public static class NotificationSettings
    {
        public enum NotificationType
        {
        }
    }
}
