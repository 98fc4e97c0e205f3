/*
 * Links one email recipient and one report to a scan template through a single
 * LinkEmailRecScanTemplateAccessor. The accessor comes from a loaded row or is new with Id -1.
 * Save inserts only while Id is below 1 and Delete runs only while Id is above 0, so Id tells
 * stored from unstored links. Null ids are returned as -1.
 */
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.Protect.Emails
{
    public sealed class ScanTemplateEmail : IEmailLink
    {
        private readonly LinkEmailRecScanTemplateAccessor _accessor;

        /// <summary>
        /// This field indicates a delete flag for the email report. Default value: <c>false</c>.
        /// </summary>
        private bool _deleteEmailReference;

        internal ScanTemplateEmail(LinkEmailRecScanTemplateAccessor accessor)
        {
            _accessor = accessor;
        }

        internal ScanTemplateEmail(int? recipientId, int? reportId, int? scanTemplateId)
        {
            // Id -1 marks the link as not yet stored, so Save inserts it and Delete ignores it.
            _accessor = new LinkEmailRecScanTemplateAccessor
            {
                ErecStID = -1,
                ErecStscantID = scanTemplateId,
                ErecStemailrecID = recipientId,
                ErecStReport = reportId
            };
        }

        public void Delete(Connection connection)
        {
            // With Id 0 or below, no row exists to remove, so Delete does nothing.
            if (_accessor.ErecStID > 0)
            {
                var mgr = new LinkEmailRecScanTemplatePersistManager(connection);
                mgr.DeleteObject(new LinkEmailRecScanTemplateKey(_accessor.ErecStID));
            }
        }

        public bool DeleteEmailReference
        {
            get => _deleteEmailReference;
            set => _deleteEmailReference = value;
        }

        /// <summary>
        /// Returns -1 in place of a null recipient id, as LinkedObjectId and ReportId do.
        /// </summary>
        public int EmailRecipientId => _accessor.ErecStemailrecID ?? -1;

        public int Id
        {
            get => _accessor.ErecStID;
            set => _accessor.ErecStID = value;
        }

        public int LinkedObjectId
        {
            get => _accessor.ErecStscantID ?? -1;
            set => _accessor.ErecStscantID = value;
        }

        public int ReportId => _accessor.ErecStReport ?? -1;

        public void Save(Connection connection)
        {
            // A link with Id 1 or more is never rewritten here, so changing LinkedObjectId after
            // it is stored has no effect through Save.
            if (_accessor.ErecStID < 1)
            {
                var mgr = new LinkEmailRecScanTemplatePersistManager(connection);
                mgr.InsertObject(_accessor);
            }
        }

        internal static IList<IEmailLink> Bind(IReadOnlyCollection<LinkEmailRecScanTemplateAccessor> accessors)
        {
            // Wraps every accessor in the collection, keeping its enumeration order, into a new
            // list.
            return accessors.Select<LinkEmailRecScanTemplateAccessor, IEmailLink>(acc => new ScanTemplateEmail(acc)).ToList();
        }
    }
}
