/*
 * Defines three named modes; ConfigurationHistory is the zero default value.
 */
namespace AM.Dialogs
{
    public enum ChangeTrackingDialogMode
    {
        ConfigurationHistory,
        ReviewChanges,
        LiveChanges
    }
}
