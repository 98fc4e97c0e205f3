using System;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Data.Protect.Patches.DbAccess;

namespace MELRERO.Data.Protect.Policies
{
    /// <summary>
    /// Represents a patch that is listed as being approved by a <see cref="Policy"/>.
    /// </summary>
    [PublicAPI]
    public sealed class ApprovedPatch : IEquatable<ApprovedPatch>, IKeyedType<int>
    {
        #region Fields

        /// <summary>
        /// All patch data is read through to this accessor; only the selection flag is held by the
        /// instance itself.
        /// </summary>
        private readonly BulletinKBAccessor _accessor;
        /// <summary>
        /// Selection state is held per instance and is not part of equality or the hash code.
        /// </summary>
        private bool _selected;

        #endregion

        private ApprovedPatch(BulletinKBAccessor accessor)
        {
            _accessor = accessor;
        }

        #region Properties

        /// <summary>
        /// Gets the identifier for the parent bulletin of the current <see cref="ApprovedPatch"/>.
        /// </summary>
        public string Bulletin
        {
            get { return _accessor.BulletinId; }
        }

        /// <summary>
        /// Gets the text title of the bulletin of the current <see cref="ApprovedPatch"/>.
        /// </summary>
        public string BulletinTitle
        {
            get { return _accessor.Title; }
        }

        /// <summary>
        /// Gets the patch catalog id of the current <see cref="ApprovedPatch"/>.
        /// </summary>
        public int Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Gets the numeric identifier of the knowledge base article of the current <see cref="ApprovedPatch"/>.
        /// </summary>
        public string KB
        {
            get { return _accessor.Kb; }
        }

        /// <summary>
        /// Gets the date of the bulletin that the current <see cref="ApprovedPatch"/> belongs to.
        /// </summary>
        public DateTime? PatchBulletinDate
        {
            get { return _accessor.PatchBulletinDate; }
        }

        /// <summary>
        /// Gets the patch catalog type id which the current <see cref="ApprovedPatch"/> was assigned at the
        /// time of approval.
        /// </summary>
        /// <remarks>
        /// This value is only resolved in the REST API. In the console, legacy stored procedure SelectPolicyInfoByID
        /// returns it already.
        /// </remarks>
        public int? PatchTypeId
        {
            get { return _accessor.PatchTypeId; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current <see cref="ApprovedPatch"/> has been selected by the user
        /// via check box or other control.
        /// </summary>
        /// <remarks>
        /// This value is only used in the console when listing policy approved patches in a check box list. The UI never
        /// enumerates all approved patch records.
        /// </remarks>
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }

        #endregion Properties

        #region Overrides

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ApprovedPatch);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses only Id, while Equals can also match two patches with different ids on
            // KB and Bulletin; such pairs compare equal but may hash differently.
            return Id;
        }

        #endregion Overrides

        #region IEquatable<ApprovedPatch> Members

        /// <inheritdoc />
        public bool Equals(ApprovedPatch other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Two patches with the same catalog id are equal regardless of KB or bulletin.
            if (Id == other.Id)
            {
                return true;
            }

            // When ids differ, patches still count as equal if both KB and bulletin match exactly,
            // compared case-sensitively; two null values on each side also compare equal.
            return string.Equals(KB, other.KB, StringComparison.Ordinal)
                && string.Equals(Bulletin, other.Bulletin, StringComparison.Ordinal);
        }

        #endregion

        #region IKeyedType<int> Members

        /// <inheritdoc />
        public int UniqueId
        {
            get { return Id; }
        }

        #endregion

        internal static ApprovedPatch[] Bind(IEnumerable<BulletinKBAccessor> accessors)
        {
            // Each accessor becomes a new instance, so Selected always starts false after binding.
            return accessors.Select(accessor => new ApprovedPatch(accessor)).ToArray();
        }

        internal static ApprovedPatch Bind(BulletinKBAccessor accessor)
        {
            // A null accessor yields null rather than an instance wrapping nothing.
            return accessor != null ? new ApprovedPatch(accessor) : null;
        }
    }
}
