namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// The notification <see cref="IConsoleStateInteraction.DisplayNotificationMessageAsync"/> shows.
    /// </summary>
    public enum StateValidationMessageType
    {
        ServiceConnectionFailure,
        ShowDatabaseVersionError,
        PolicySyncWarning
    }
}
