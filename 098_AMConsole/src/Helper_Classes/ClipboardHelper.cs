/*
 * Checks the system clipboard for two custom formats and reads back the event selection. Each
 * format is keyed by the full type name of its class. Every check calls Clipboard.GetDataObject
 * again, so nothing is cached between calls.
 */
using System.Windows.Forms;
using AMConsole.Models;

namespace AMConsole.Helper_Classes
{
    internal static class ClipboardHelper
    {
        public static bool ClipboardHasData()
        {
            var db = Clipboard.GetDataObject();
            var format = typeof(AMClipboardObject).FullName;

            return db != null && db.GetDataPresent(format);
        }

        public static bool DoesClipboardHaveAnyData()
        {
            return ClipboardHasData() || HasAcEventData();
        }

        public static ACEventDataModelSelection GetAcEventFromClipboard()
        {
            var dataObject = Clipboard.GetDataObject();
            if (dataObject == null)
            {
                return null;
            }

            var format = typeof(ACEventDataModelSelection).FullName;
            // The as-cast yields null when the stored data is absent or of another type, so
            // callers get null instead of an exception.
            var acEvent = dataObject.GetData(format) as ACEventDataModelSelection;
            if (acEvent == null)
            {
                return null;
            }

            return acEvent;
        }

        public static bool HasAcEventData()
        {
            var dataObject = Clipboard.GetDataObject();
            if (dataObject == null)
            {
                return false;
            }

            var format = typeof(ACEventDataModelSelection).FullName;
            return dataObject.GetDataPresent(format);
        }
    }
}
