namespace MELRERO.Data.Protect.Policies {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Policies.DbAccess;

    /// <summary>
    ///     This class represents platform agnostic (works anywhere) policy related to controlling what kinds of
    ///     special approved patches to download from the management server group server.
    /// </summary>
    public sealed class ApprovedPatchPart : PolicyPart, ICloneablePartDetail {
        /// <summary>Represents the maximum download window.</summary>
        static readonly TimeSpan _maxDownloadWindow = TimeSpan.FromDays(90);

        /// <summary>
        /// All persisted state lives in this accessor; the properties read and write it directly.
        /// </summary>
        readonly ApprovedPatchPartAccessor _accessor;

        /// <summary>
        /// Used when binding loaded rows: base(false) marks the part as not new, so Save updates
        /// instead of inserting.
        /// </summary>
        internal ApprovedPatchPart(ApprovedPatchPartAccessor accessor) : base(false) {
            _accessor = accessor;
        }

        /// <summary>
        ///     Intializes an instance of <see cref="ApprovedPatchPart"/>
        /// </summary>
        /// <param name="name">
        ///     A string representing the name of the part.
        /// </param>
        public ApprovedPatchPart(string name)
            : this(Guid.NewGuid(), name) {
        }

        /// <summary>
        ///     Intializes an instance of <see cref="ApprovedPatchPart"/>
        /// </summary>
        /// <param name="id">A guid representing the unique identifier of the part.</param>
        /// <param name="name">A string representing the name of the part.</param>
        public ApprovedPatchPart(Guid id, string name) : base(true) {
            // Type starts at 1, which is read back through MapApprovedPatchType; a new part is
            // therefore enabled unless 1 maps to None.
            _accessor = new ApprovedPatchPartAccessor {
                PartId = id,
                Type = 1,
                Name = name,
                Version = Guid.NewGuid()
            };

            // Set through the property so the 0 to 90 day range check applies; stores 60 minutes.
            DownloadWindow = TimeSpan.FromMinutes(60);
        }

        /// <summary>
        ///     Gets or sets an <see cref="ApprovedPatchType"/> instance to represent what type of approved patches will
        ///     be deployed.
        /// </summary>
        public ApprovedPatchType ApprovedPatchType {
            // A stored number not defined in ApprovedPatchType reads as None, which also makes
            // Enabled false.
            get { return MapApprovedPatchType(_accessor.Type); }
            // Writes only on a real change so the accessor is not marked dirty needlessly.
            set { if ((int)value != _accessor.Type) _accessor.Type = (int)value; }
        }

        /// <summary>
        ///     Gets the maximum window of time available for download patches.
        /// </summary>
        public TimeSpan DownloadWindow {
            get { return TimeSpan.FromMinutes(_accessor.DownloadWindowMinutes); }
            set {
                // Negative windows and windows over 90 days are rejected; exactly 90 days is
                // accepted.
                if (value < TimeSpan.Zero || value > _maxDownloadWindow)
                    throw new ArgumentOutOfRangeException("value", value, Properties.Resources.PatchDownloadWindowOutOfRange);
                // Fractions of a minute are truncated: 59.5 seconds is stored as 0.
                _accessor.DownloadWindowMinutes = (int)value.TotalMinutes;
            }
        }

        /// <summary>
        ///     Gets whether or not this policy includes a <see cref="ApprovedPatchPart"/>.
        /// </summary>
        public bool Enabled { get { return ApprovedPatchType != ApprovedPatchType.None; } }

        /// <summary>
        ///     Gets or sets the patch group id to use in this policy when <see cref="ApprovedPatchType.InGroup"/> is the
        ///     <see cref="ApprovedPatchType"/> value.
        /// </summary>
        public int? PatchGroupId {
            get { return _accessor.PatchGroupId; }
            // Skips equal values, including null to null, so the dirty state stays unchanged.
            set { if(value != _accessor.PatchGroupId) _accessor.PatchGroupId = value; }
        }

        /// <summary>
        ///     This function sanitizes the given identifier, loads the part detail from the database
        ///     and returns it for display in the UI.
        /// </summary>
        /// <param name="connection">
        ///     An instance of <see cref="T:ST.Data.DbAccessLayer.Connection" />
        /// </param>
        /// <param name="id">The part ID of the requested part</param>
        /// <param name="cancellationToken">
        /// An instance of <see cref="System.Threading.CancellationToken"/>
        /// </param>
        public static async Task<PolicyPart> LoadPartDetailAsync(Connection connection, Guid id, CancellationToken cancellationToken) {
            var persistManager = new ApprovedPatchPartPersistManager(connection);
            var accessor = await persistManager.SelectObjectAsync(new ApprovedPatchPartKey(id), cancellationToken).ConfigureAwait(false);

            return accessor != null ? (PolicyPart)new ApprovedPatchPart(accessor) : null;
        }

        /// <summary>
        ///     Given an integer that represents an approved patch numerical list type, return the
        ///     cast ApprovedPatchType, or <see cref="ApprovedPatchType.None"/> if the value is not defined.
        /// </summary>
        public static ApprovedPatchType MapApprovedPatchType(int numericalListType) {
            var result = ApprovedPatchType.None;

            // Enum.IsDefined guards the cast; for example, an unknown value such as 99 returns
            // None rather than an undefined enum value.
            if (Enum.IsDefined(typeof (ApprovedPatchType), numericalListType))
                result = (ApprovedPatchType) numericalListType;

            return result;
        }

        /// <summary>
        /// The creator of this policy.
        /// </summary>
        /// <remarks>Setting this value has no effect on this entity.</remarks>
        public override string CreatorName
        {
            get {return string.Empty;}
            set {/* No nothing */ }
        }

        /// <summary>
        /// This function deletes self from the Approved Patches table.
        /// </summary>
        /// <param name="connection">
        ///     An instance of <see cref="T:ST.Data.DbAccessLayer.Connection" />
        /// </param>
        /// <param name="cancellationToken">
        /// An instance of <see cref="System.Threading.CancellationToken"/>
        /// </param>
        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken) {

            // Guid.Empty means the part has no stored row, so nothing is deleted.
            if (Uid == Guid.Empty)
                return;

            var persistManager = new ApprovedPatchPartPersistManager(connection);
            // Item1 reports whether a row was deleted; Item2 reports a conflict with a referencing
            // task_policy row.
            var result = await persistManager.DeleteByPartIdAsync(Uid, cancellationToken).ConfigureAwait(false);
            if (!result.Item1)
                throw new NoRowsAffectedException(Properties.Resources.NoRowsAffected);

            if (result.Item2)
            {
                // Statement conflict detected, can't delete because of the cascade FK reference from task_policy.
                throw new StatementConflictException(Properties.Resources.InUse);
            }
        }

        /// <summary>
        /// Checks to see whether this object has been modified since it was initially created or from the database (depending on how it was created).
        /// </summary>
        public override bool IsDirty { get { return _accessor.IsDirty(); } }

        /// <summary>
        /// The name of the object. The maximum length is 128 characters.
        /// </summary>
        public override string Name
        {
            get { return _accessor.Name; }
            set
            {
                // Assigns only on an ordinal change or a change to or from null, so an unchanged
                // name leaves IsDirty false.
                if (value != null && !value.Equals(_accessor.Name, StringComparison.Ordinal) || value == null && _accessor.Name != null)
                {
                    _accessor.Name = value;
                }
            }
        }

        /// <summary>
        /// Gets the part type.
        /// </summary>
        public override PolicyPartType PartType
        {
            get { return PolicyPartType.ApprovedPatches; }
        }

        /// <summary>
        ///     Saves changes to this policy part in the database.
        /// </summary>
        /// <param name="connection">An instance of <see cref="Connection"/>.</param>
        public override void Save(Connection connection)
        {
            // A loaded part with no changes is not written.
            if (!IsNew && !IsDirty)
                return;

            var persistManager = new ApprovedPatchPartPersistManager(connection);

            if (IsNew)
                persistManager.InsertObject(_accessor);
            else if (_accessor.IsDirty()) {
                // A new version guid is issued on each update so the change can be detected;
                // inserts keep the constructor's version.
                _accessor.Version = Guid.NewGuid();
                persistManager.UpdateObject(new ApprovedPatchPartKey(Uid), _accessor);
            }

            // Further saves of this instance go down the update path.
            IsNew = false;
        }

        /// <summary>
        /// The universal unique identifier of the object if defined.
        /// </summary>
        public override Guid Uid
        {
            get { return _accessor.PartId; }
        }

        /// <summary>
        /// Gets a <see cref="Guid"/> uniquely identifying the version of this part.
        /// </summary>
        public override Guid Version { get { return _accessor.Version; } }

        /// <summary>
        /// This function allows for a copy of self with a new name. Some sub types my also reset values to defaults as required,
        /// for example, a pieces of a policy like ATP may contain different global exclusions for example.
        /// </summary>
        /// <param name="name">
        /// Name to assign to the copy. This may not return null.
        /// Can not be null, empty string (""), or consist only of white-space characters.
        /// </param>
        /// <returns>An instance of <see cref="PolicyPart"/></returns>
        public PolicyPart Clone(string name)
        {
            // The copy gets a new id and version; DownloadWindow is range-checked again through
            // its setter.
            return new ApprovedPatchPart(name)
            {
                PatchGroupId = PatchGroupId,
                ApprovedPatchType = ApprovedPatchType,
                DownloadWindow = DownloadWindow
            };
        }

        internal static IList<ApprovedPatchPart> Bind(System.Collections.Generic.IEnumerable<ApprovedPatchPartAccessor> accessors) {
            return accessors.Select(accessor => new ApprovedPatchPart(accessor)).ToArray();
        }
    }
}
