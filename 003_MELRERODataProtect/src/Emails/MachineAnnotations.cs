using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Emails.DbAccess;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Represents an association to a managed machine and an email recipient.
    /// </summary>
    public sealed class MachineAnnotations
    {
        /// <summary>
        /// The owner and administrator flags can only be set at construction; only the machine ID
        /// can change afterwards.
        /// </summary>
        private readonly LinkEmailRecMachineAnnotationsAccessor _accessor;

        internal MachineAnnotations(LinkEmailRecMachineAnnotationsAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Creates a new instance of <see cref="MachineAnnotations"/>.
        /// </summary>
        /// <param name="emailRecipientId">The email recipient id.</param>
        /// <param name="machineId">The managed machine id.</param>
        /// <param name="owner">if set to <c>true</c> [owner].</param>
        /// <param name="administrator">if set to <c>true</c> [administrator].</param>
        public MachineAnnotations(int emailRecipientId, int machineId, bool owner, bool administrator)
        {
            _accessor = new LinkEmailRecMachineAnnotationsAccessor
            {
                ErecMAID = -1,
                ErecMAemailrecID = emailRecipientId,
                ErecMAmmachID = machineId,
                EmoMAowner = owner,
                EmoMAadministrator = administrator
            };
        }

        /// <summary>
        /// Gets a value indicating whether [administrator].
        /// </summary>
        /// <value><c>true</c> if [administrator]; otherwise, <c>false</c>.</value>
        public bool Administrator
        {
            get { return _accessor.EmoMAadministrator; }
        }

        /// <summary>
        /// Gets the email recipient id.
        /// </summary>
        /// <value>The email recipient id.</value>
        public int EmailRecipientId
        {
            get { return _accessor.ErecMAemailrecID; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id
        {
            get { return _accessor.ErecMAID; }
        }

        /// <summary>
        /// Gets the managed machine id.
        /// </summary>
        /// <value>The managed machine id.</value>
        public int ManagedMachineId
        {
            get { return _accessor.ErecMAmmachID; }
            set { _accessor.ErecMAmmachID = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is owner.
        /// </summary>
        /// <value><c>true</c> if owner; otherwise, <c>false</c>.</value>
        public bool Owner
        {
            get { return _accessor.EmoMAowner; }
        }

        internal static IList<MachineAnnotations> Bind(IList<LinkEmailRecMachineAnnotationsAccessor> accessors)
        {
            return accessors.Select(acc => new MachineAnnotations(acc)).ToList();
        }

        internal void Delete(Connection connection)
        {
            // Only associations with a positive stored ID are deleted.
            if (_accessor.ErecMAID > 0)
            {
                var manager = new LinkEmailRecMachineAnnotationsPersistManager(connection);
                manager.DeleteObject(new LinkEmailRecMachineAnnotationsKey(_accessor.ErecMAID));
            }
        }

        internal void Save(Connection connection)
        {
            // Insert only: once stored, changes to the machine ID are not written back by Save.
            if (_accessor.ErecMAID < 1)
            {
                var manager = new LinkEmailRecMachineAnnotationsPersistManager(connection);
                manager.InsertObject(_accessor);
            }
        }
    }
}
