/*
 * Defines three delete-prompt outcomes; ExportAndDelete is the zero default value.
 */
namespace AM.Dialogs
{
    public enum ExportBeforeDeleteResult
    {
        ExportAndDelete, JustDelete, Cancel
    }
}
