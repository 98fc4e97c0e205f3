using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Models a specific email subscription of a person for a given software deployment template.
    /// </summary>
    public sealed class DeploymentTemplateEmail : IEmailLink
    {
        private readonly LinkEmailRecDeploymentTemplatesAccessor _accessor;
        private bool _deleteEmailReference;

        internal DeploymentTemplateEmail(LinkEmailRecDeploymentTemplatesAccessor accessor)
        {
            _accessor = accessor;
        }

        internal DeploymentTemplateEmail(int? recipientId, int? reportId)
        {
            // The deployment template ID is left null, so LinkedObjectId reads -1 until it is set.
            _accessor = new LinkEmailRecDeploymentTemplatesAccessor
            {
                ErecDtID = -1,
                ErecDtemailrecID = recipientId,
                ErecDtReport = reportId
            };
        }

        /// <summary>
        /// Deletes this subscription from the database.
        /// </summary>
        public void Delete(Connection connection)
        {
            // Only stored rows with a positive ID are deleted; unsaved links are skipped.
            if (_accessor.ErecDtID > 0)
            {
                var manager = new LinkEmailRecDeploymentTemplatesPersistManager(connection);
                manager.DeleteObject(new LinkEmailRecDeploymentTemplatesKey(_accessor.ErecDtID));
            }
        }

        /// <summary>
        /// Gets a value indicating whether [delete email reference].
        /// </summary>
        /// <value><c>true</c> if [delete email reference]; otherwise, <c>false</c>.</value>
        public bool DeleteEmailReference
        {
            get { return _deleteEmailReference; }
            set { _deleteEmailReference = value; }
        }

        /// <summary>
        /// Gets the ID of the email recipient associated with this subscription.
        /// </summary>
        /// <value>The ID of the email recipient associated with this subscription.</value>
        public int EmailRecipientId
        {
            get { return _accessor.ErecDtemailrecID ?? -1; }
        }

        /// <summary>
        /// Gets the ID of this instance.
        /// </summary>
        /// <value>An ID.</value>
        public int Id
        {
            get { return _accessor.ErecDtID; }
            set { _accessor.ErecDtID = value; }
        }

        /// <summary>
        /// Gets the ID of the object that this subscription belongs to.
        /// </summary>
        /// <value>The ID of the object this subscription belongs to.</value>
        public int LinkedObjectId
        {
            get { return _accessor.ErecDtDeploytID ?? -1; }
            set { _accessor.ErecDtDeploytID = value; }
        }

        /// <summary>
        /// Gets the ID of the report associated with this subscription.
        /// </summary>
        /// <value>The ID of the report associated with this subscription.</value>
        public int ReportId
        {
            get { return _accessor.ErecDtReport ?? -1; }
        }

        /// <summary>
        /// Saves the subscription to the database.
        /// </summary>
        /// <param name="connection">The connection to use when saving.</param>
        public void Save(Connection connection)
        {
            // Insert only; a row that already has an ID is not updated by Save.
            if (_accessor.ErecDtID < 1)
            {
                var manager = new LinkEmailRecDeploymentTemplatesPersistManager(connection);
                manager.InsertObject(_accessor);
            }
        }

        internal static List<IEmailLink> Bind(IList<LinkEmailRecDeploymentTemplatesAccessor> accessors)
        {
            // Cast to the interface so the list can be mixed with other link types.
            return accessors.Select(acc => (IEmailLink)new DeploymentTemplateEmail(acc)).ToList();
        }
    }
}
