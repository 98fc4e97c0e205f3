namespace MELRERO.Data.Protect.Policies {
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Policies.DbAccess;

    /// <summary>
    ///     This class maintains the functionality for the Approved Service Packs policy part.
    /// </summary>
    public sealed class ApprovedServicePackPart : PolicyPart, ICloneablePartDetail
    {
        /// <summary>Represents the default value to assign to <see cref="MaxServicePacksPerDay"/> if not provided explicitly.</summary>
        public const byte DefaultMaximumDeploymentsPerDay = 2;

        /// <summary>Represents the maximum number of deployments to limit to per day.</summary>
        public const byte MaximumMaximumDeploymentsPerDay = 100;

        /// <summary>Represents the minimum number of deployments to limit to per day.</summary>
        public const byte MinimumMaximumDeploymentsPerDay = 1;

        /// <summary>
        /// All state lives in this accessor, so the flags, name, version and window read by the
        /// properties are the values inserted or updated by Save.
        /// </summary>
        private readonly ApprovedServicePackPartAccessor _accessor;

        /// <summary>
        ///     Intializes an instance of <see cref="ApprovedServicePackPart"/>
        /// </summary>
        /// <param name="name">
        ///     A string representing the name of the part.
        /// </param>
        public ApprovedServicePackPart(string name)
            : this(Guid.NewGuid(), name) {
        }

        /// <summary>
        ///     Intializes an instance of <see cref="ApprovedServicePackPart"/>
        /// </summary>
        /// <param name="id">A guid representing the unique identifier of the part.</param>
        /// <param name="name">A string representing the name of the part.</param>
        public ApprovedServicePackPart(Guid id, string name) : base(true)
        {
            // Flags starts at 4, so a new part has that bit set before any property is assigned;
            // Enabled and the other booleans read bits of this same field.
            _accessor = new ApprovedServicePackPartAccessor
            {
                PartId = id,
                MaxServicePacksPerDay = DefaultMaximumDeploymentsPerDay,
                Flags = 4,
                Name = name,
                Version = Guid.NewGuid()
            };

            // The window is set through the property so the 0 to 90 day check runs; 60 minutes is
            // stored as DownloadWindowMinutes = 60.
            DownloadWindow = TimeSpan.FromMinutes(60);
        }

        /// <summary>
        /// Used when binding loaded rows: base(false) marks the part as not new, so Save updates
        /// instead of inserting.
        /// </summary>
        internal ApprovedServicePackPart(ApprovedServicePackPartAccessor accessor) : base(false) {
            _accessor = accessor;
        }

        /// <summary>
        ///     Gets the maximum window of time available for download service packs.
        /// </summary>
        public TimeSpan DownloadWindow
        {
            get { return TimeSpan.FromMinutes(_accessor.DownloadWindowMinutes); }
            set {
                // Negative windows and windows over 90 days are rejected before anything is
                // stored; exactly 90 days (129600 minutes) is allowed.
                if (value < TimeSpan.Zero || value > _maxDownloadWindow)
                    throw new ArgumentOutOfRangeException("value", value, Properties.Resources.ServicePackDownloadWindowMustBeLessThan90Days);
                // Truncates to whole minutes, so 90.9 seconds is stored as 1 minute and reads back
                // as 00:01:00.
                _accessor.DownloadWindowMinutes = (int)value.TotalMinutes;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this policy contains a part for deploying service packs automatically.
        /// </summary>
        public bool Enabled
        {
            get { return GetFlag(ServicePackDeployments.Enabled); }
            set { SetFlags(ServicePackDeployments.Enabled, value); }
        }

        /// <summary>
        ///     Gets or sets whether to limit the number of service pack deployments per-day.
        /// </summary>
        public bool LimitDeploymentsPerDay
        {
            get { return GetFlag(ServicePackDeployments.LimitDeploy); }
            set { SetFlags(ServicePackDeployments.LimitDeploy, value);}
        }

        /// <summary>
        ///     Gets or sets the maximum number of service packs to deploy per-day.  If <see cref="LimitDeploymentsPerDay"/> is false, then
        ///     this value has no significance.
        /// </summary>
        public byte MaxServicePacksPerDay
        {
            // No range check is done here; the Minimum and Maximum constants (1 to 100) are not
            // applied by this setter.
            get { return _accessor.MaxServicePacksPerDay; }
            set { _accessor.MaxServicePacksPerDay = value;}
        }

        /// <summary>
        ///     Gets or sets the service pack group id to use in this policy when <see cref="UseServicePackGroup"/> is true.
        /// </summary>
        public int? ServicePackGroupId
        {
            get { return _accessor.ServicePackGroupId; }
            set { _accessor.ServicePackGroupId = value; }
        }

        ///<summary>
        ///     Gets or sets whether to deploy all available service packs and use the latest.
        /// </summary>
        public bool UseLatestServicePack
        {
            get { return GetFlag(ServicePackDeployments.AllUseLatest); }
            set { SetFlags(ServicePackDeployments.AllUseLatest, value); }
        }

        /// <summary>
        ///     Gets or sets whether or not service packs will only be deployed from a defined group server
        /// </summary>
        public bool UseServicePackGroup
        {
            get { return GetFlag(ServicePackDeployments.UseGroup); }
            set { SetFlags(ServicePackDeployments.UseGroup, value);}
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
        public static async Task<PolicyPart> LoadPartDetailAsync(Connection connection, Guid id, CancellationToken cancellationToken)
        {
            var persistManager = new ApprovedServicePackPartPersistManager(connection);
            var accessor = await persistManager.SelectObjectAsync(new ApprovedServicePackPartKey(id), cancellationToken)
                                               .ConfigureAwait(false);

            // A missing row yields null rather than an exception, so callers must check the
            // result.
            return accessor != null ? (PolicyPart)new ApprovedServicePackPart(accessor) : null;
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
        /// This function deletes self from the Approved Service Packs table.
        /// </summary>
        /// <param name="connection">
        ///     An instance of <see cref="T:ST.Data.DbAccessLayer.Connection" />
        /// </param>
        /// <param name="cancellationToken">
        /// An instance of <see cref="System.Threading.CancellationToken"/>
        /// </param>
        public override async Task DeleteAsync(Connection connection, CancellationToken cancellationToken)
        {
            // A part whose id is Guid.Empty is treated as never stored, so delete does nothing.
            if (Uid == Guid.Empty)
                return;

            var persistManager = new ApprovedServicePackPartPersistManager(connection);

            // Item1 reports whether a row was deleted; Item2 reports a statement conflict raised
            // by a referencing task_policy row.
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
                // Only assigns when the name really changes by ordinal comparison, so setting the
                // same value does not mark the accessor dirty.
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
            get { return PolicyPartType.ApprovedServicePacks; }
        }

        /// <summary>
        ///     Saves changes to this policy part in the database.
        /// </summary>
        /// <param name="connection">An instance of <see cref="Connection"/>.</param>
        public override void Save(Connection connection)
        {
            // Nothing is written for a loaded part with no changes.
            if (!IsNew && !IsDirty)
                return;

            var persistManager = new ApprovedServicePackPartPersistManager(connection);

            if (IsNew)
                persistManager.InsertObject(_accessor);
            else if (_accessor.IsDirty())
            {
                // A fresh version guid is assigned on every update so readers can tell that the
                // stored part changed; inserts keep the version made in the constructor.
                _accessor.Version = Guid.NewGuid();
                persistManager.UpdateObject(new ApprovedServicePackPartKey(Uid), _accessor);
            }

            // After the first save the part takes the update path on later saves.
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
            // The copy gets a new id and version from the name constructor; only settings are
            // copied, and DownloadWindow goes through its range check again.
            return new ApprovedServicePackPart(name)
            {
                Enabled = Enabled,
                LimitDeploymentsPerDay = LimitDeploymentsPerDay,
                MaxServicePacksPerDay = MaxServicePacksPerDay,
                ServicePackGroupId = ServicePackGroupId,
                UseLatestServicePack = UseLatestServicePack,
                UseServicePackGroup = UseServicePackGroup,
                DownloadWindow = DownloadWindow
            };
        }

        internal static ApprovedServicePackPart[] Bind(System.Collections.Generic.IEnumerable<ApprovedServicePackPartAccessor> accessors) {
            return accessors.Select(accessor => new ApprovedServicePackPart(accessor)).ToArray();
        }

        /// <summary>
        /// Only the low byte of Flags is tested, since mask and flags are both cast to byte.
        /// </summary>
        private bool GetFlag(ServicePackDeployments mask) { return (_accessor.Flags & (byte)mask) != 0; }

        /// <summary>
        /// Sets or clears one bit; the casts to byte drop any bits above the low eight of the
        /// stored short.
        /// </summary>
        private void SetFlags(ServicePackDeployments mask, bool newValue) {
            if(newValue)
                _accessor.Flags = (short)((byte)_accessor.Flags | (byte)mask);
            else
                _accessor.Flags = (short)((byte)_accessor.Flags & ~(byte)mask);
        }

        static readonly TimeSpan _maxDownloadWindow = TimeSpan.FromDays(90);
    }
}
