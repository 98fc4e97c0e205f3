/*
 * Exposes a machine group's email links through IHasEmail by passing each call to the
 * RelatedEntityManager given at construction, keyed by recipient and report id. Adding wraps the
 * ids in a ManagedGroupEmail tagged with this group's id, while lookups and removals rebuild the
 * same key from the two ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using MELRERO.Core;
using MELRERO.Data.Protect.Emails;

namespace MELRERO.Data.Protect.Machines
{
    internal sealed class MachineGroupEmailAdapter : IHasEmail, IMutable
    {
        #region Member variables and constructor

        private readonly RelatedEntityManager<int, EmailKey, IEmailLink> _emailLinks;
        private readonly int _groupId;

        internal MachineGroupEmailAdapter(int groupId, RelatedEntityManager<int, EmailKey, IEmailLink> emailLinks)
        {
            _groupId = groupId;
            _emailLinks = emailLinks;
        }

        #endregion

        #region IHasEmail implementation

        public void AddEmailLink(int recipientId, int reportId)
        {
            var link = new ManagedGroupEmail(recipientId, reportId, _groupId);
            // The key is built from the link's own ids, so a later HasEmailLink or RemoveEmailLink
            // with the same recipient and report pair finds this entry.
            var key = new EmailKey(link.EmailRecipientId, link.ReportId);

            _emailLinks.AddRelation(key, link);
        }

        public IEnumerable<IEmailLink> EmailLinks => _emailLinks.RelatedEntities;

        public bool HasEmailLink(int recipientId, int reportId)
            => _emailLinks.TryGetEntity(new EmailKey(recipientId, reportId), out _);

        public void RemoveEmailLink(int recipientId, int reportId) => _emailLinks.RemoveRelation(new EmailKey(recipientId, reportId));

        #endregion

        #region IMutable implementation

        /// <summary>
        /// Dirtiness comes only from the link manager, since the adapter keeps no other mutable
        /// state.
        /// </summary>
        public bool IsDirty => _emailLinks.IsDirty;

        #endregion
    }
}
