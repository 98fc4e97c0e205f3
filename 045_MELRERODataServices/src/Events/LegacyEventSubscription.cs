using System.Linq;
using System.Net.Mail;

using MELRERO.Core;
using MELRERO.Data.Services.Events.DbAccess;

namespace MELRERO.Data.Services.Events
{
    /// <summary>
    /// Represents a database-persisted event subscription.
    /// </summary>
    public sealed class LegacyEventSubscription
    {
        private readonly int _eventId;
        private readonly MailAddress _mailAddress;
        private readonly int _scanMachineId;

        private LegacyEventSubscription(LegacyEventSubscriptionAccessor accessor)
        {
            // Built eagerly, so an invalid stored address throws while the model is being
            // constructed, not when MailAddress is read.
            _mailAddress = new MailAddress(accessor.RecipientAddress, accessor.RecipientName);
            _eventId = accessor.EventId;
            _scanMachineId = accessor.ScanMachineId;
        }

        /// <summary>
        /// Gets the event id.
        /// </summary>
        /// <value>The event id.</value>
        public int EventId
        {
            get { return _eventId; }
        }

        /// <summary>
        /// Gets the mail address.
        /// </summary>
        /// <value>The mail address.</value>
        public MailAddress MailAddress
        {
            get { return _mailAddress; }
        }

        /// <summary>
        /// Gets the scan machine id.
        /// </summary>
        /// <value>The scan machine id.</value>
        public int ScanMachineId
        {
            get { return _scanMachineId; }
        }

        internal static LegacyEventSubscription[] Bind(System.Collections.Generic.IEnumerable<LegacyEventSubscriptionAccessor> accessors)
        {
            // The result is materialised into an array, so the accessors are enumerated exactly
            // once.
            return accessors.Select(accessor => new LegacyEventSubscription(accessor)).ToArray();
        }
    }
}
