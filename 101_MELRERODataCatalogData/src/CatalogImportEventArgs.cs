/*
 * Carries one progress notification from a catalog import: the catalog it concerns, the kind of
 * notification, one or more message strings and, for some reports, an import result. The importers
 * build it through the internal constructors and pass it to an IProgress callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.CatalogData
{
    public sealed class CatalogImportEventArgs : EventArgs
    {
        public CatalogType CatalogType => _catalogType;
        /// <summary>
        /// Reads the first entry of Messages, or an empty string when the batch is empty or its
        /// first entry is null.
        /// </summary>
        public string Message => Messages.FirstOrDefault() ?? string.Empty;
        public IReadOnlyList<string> Messages => _messages;
        public NotificationType Notification => _notificationType;
        public ImportResult Result => _result;

        internal CatalogImportEventArgs(CatalogType catalogType, NotificationType notificationType, string message)
        {
            _catalogType = catalogType;
            _notificationType = notificationType;
            _messages = new[] { message };
        }

        internal CatalogImportEventArgs(CatalogType catalogType, NotificationType notificationType, string message, ImportResult result)
        {
            _catalogType = catalogType;
            _notificationType = notificationType;
            _messages = new[] { message };
            _result = result;
        }

        /// <summary>
        /// Copies the sequence once, so later changes to the source don't show up here; catalog
        /// type and result keep their default values.
        /// </summary>
        internal CatalogImportEventArgs(IEnumerable<string> messages)
        {
            _notificationType = NotificationType.InformationBatch;
            _messages = messages.ToArray();
        }

        private readonly CatalogType _catalogType;
        private readonly string[] _messages;
        private readonly NotificationType _notificationType;
        private readonly ImportResult _result;
    }
}
