/*
 * Declares a callback with no parameters that returns a bool.
 */
namespace AM.Dialogs
{
    public delegate bool AddWindowsStorePublisherItemDialogCommitCallback();
}
