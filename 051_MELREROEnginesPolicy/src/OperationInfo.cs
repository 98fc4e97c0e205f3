/*
 * An unchangeable record of one operation an engine supports: its id, a required description, and
 * flags for disabling remote use and for requiring elevation. The two-argument constructor leaves
 * both flags false.
 */
using System;

namespace MELRERO.Engines.Policy
{
    public sealed class OperationInfo
    {
        private readonly string _description;

        private readonly bool _disableRemote;

        private readonly Guid _id;

        private readonly bool _requireElevation;

        public OperationInfo(Guid id, string description)
            : this(id, description, false, false)
        {
        }

        /// <summary>
        /// Only description is validated; id may be Guid.Empty.
        /// </summary>
        public OperationInfo(Guid id, string description, bool disableRemote, bool requireElevation)
        {
            MELRERO.Core.Argument.NotNullOrEmpty(description, "description");
            this._id = id;
            this._description = description;
            this._disableRemote = disableRemote;
            this._requireElevation = requireElevation;
        }

        public string Description => _description;

        public bool DisableRemote => _disableRemote;

        public Guid Id => _id;

        public bool RequireElevation => _requireElevation;
    }
}
