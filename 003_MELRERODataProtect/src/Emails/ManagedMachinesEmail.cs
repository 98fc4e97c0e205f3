/*
 * Links one email recipient and one report to a managed machine by wrapping a single
 * LinkEmailRecManagedMachinesAccessor. The accessor is either a loaded row or a new link whose Id
 * starts at -1. Id also marks whether the row is stored: Save inserts only while Id is below 1,
 * and Delete removes the row only while Id is above 0. Nullable ids read back as -1.
 */
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.Protect.Emails
{
    public sealed class ManagedMachinesEmail : IEmailLink
    {
        private readonly LinkEmailRecManagedMachinesAccessor _accessor;

        /// <summary>
        /// This field indicates a delete flag for the email report. Default value: <c>false</c>.
        /// </summary>
        private bool _deleteEmailReference;

        internal ManagedMachinesEmail(LinkEmailRecManagedMachinesAccessor accessor)
        {
            _accessor = accessor;
        }

        internal ManagedMachinesEmail(int? recipientId, int? reportId, int? managedMachineId)
        {
            // Id -1 makes Save insert this link and makes Delete skip it until it has a stored Id.
            _accessor = new LinkEmailRecManagedMachinesAccessor
            {
                ErecmmID = -1,
                ErecmmemailrecID = recipientId,
                ErecmmReport = reportId,
                ErecmmMMachID = managedMachineId
            };
        }

        public void Delete(Connection connection)
        {
            // Id 0 or -1 means no stored row, so no delete command is issued.
            if (_accessor.ErecmmID > 0)
            {
                var mgr = new LinkEmailRecManagedMachinesPersistManager(connection);
                mgr.DeleteObject(new LinkEmailRecManagedMachinesKey(_accessor.ErecmmID));
            }
        }

        public bool DeleteEmailReference
        {
            get => _deleteEmailReference;
            set => _deleteEmailReference = value;
        }

        /// <summary>
        /// A null recipient id reads as -1, as LinkedObjectId and ReportId do.
        /// </summary>
        public int EmailRecipientId => _accessor.ErecmmemailrecID ?? -1;

        public int Id
        {
            get => _accessor.ErecmmID;
            set => _accessor.ErecmmID = value;
        }

        public int LinkedObjectId
        {
            get => _accessor.ErecmmMMachID ?? -1;
            set => _accessor.ErecmmMMachID = value;
        }

        public int ReportId => _accessor.ErecmmReport ?? -1;

        public void Save(Connection connection)
        {
            // Only unsaved links are written; with Id 5, for example, Save does nothing, so later
            // edits to LinkedObjectId are not persisted by this method.
            if (_accessor.ErecmmID < 1)
            {
                var mgr = new LinkEmailRecManagedMachinesPersistManager(connection);
                mgr.InsertObject(_accessor);
            }
        }

        internal static IList<IEmailLink> Bind(IList<LinkEmailRecManagedMachinesAccessor> accessors)
        {
            // Builds a new list with one wrapper per accessor, in input order.
            return accessors.Select<LinkEmailRecManagedMachinesAccessor, IEmailLink>(acc => new ManagedMachinesEmail(acc)).ToList();
        }
    }
}
