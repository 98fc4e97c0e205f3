using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Deployments.DbAccess;
using MELRERO.Engines;

namespace MELRERO.Data.Protect.Deployments
{
	/// <summary>
	/// Entity over a PatchDeploymentsAccessor. Almost every property reads and writes the accessor
	/// directly, so changes are visible to whatever persists that accessor. Identity and equality
	/// follow Uid, not the database Id.
	/// </summary>
	public sealed class PatchDeployment : IEquatable<PatchDeployment>
	{
	    private readonly PatchDeploymentsAccessor _accessor;

	    private readonly DateTime? _stageDate;

	    /// <summary>
	    /// The separator used by the system to separate multiple PatchDeployment statuses.
	    /// </summary>
	    public const char StatusSeparator = '\u0080';

	    /// <summary>
	    /// Gets the <see cref="PatchDeploymentsAccessor"/> that allows for persisting data on the PatchDeployment to the database.
	    /// </summary>
	    internal PatchDeploymentsAccessor Accessor
	    {
	        get { return _accessor; }
	    }

        /// <summary>
        /// Gets or sets the ID of the Console used to deploy this Patch Deployment.
        /// </summary>
        public int? ConsoleId
		{
			get { return _accessor.PdConsoleID; }
			set { _accessor.PdConsoleID = value; }
		}

        /// <summary>
        /// Gets or sets the date of this deployment.
        /// </summary>
        public DateTime Date
		{
			get { return _accessor.PdDateTime; }
			set { _accessor.PdDateTime = value; }
		}

        /// <summary>
        /// Gets or sets the User Name of the user that last deployed this Patch Deployment.
        /// </summary>
        public string DeployedBy
		{
			get { return _accessor.PdUserName; }
			set { _accessor.PdUserName = value; }
		}

        /// <summary>
        /// Gets or sets the <see cref="DeploymentType"/> for this PatchDeployment.
        /// </summary>
        public DeploymentType DeploymentType
		{
			// A null install type maps to DeploymentType.Invalid. Other integers are cast without
			// a range check, so unknown stored values come back as undefined enum values.
			get { return Map(_accessor.PdInstallType); }
			set { _accessor.PdInstallType = (int)value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment's &apos;deployment dialog&apos; description.
        /// </summary>
        public string DialogDescription
		{
			get { return _accessor.PdDialogDescription; }
			set { _accessor.PdDialogDescription = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment's &apos;deployment dialog&apos; title.
        /// </summary>
        public string DialogTitle
		{
			get { return _accessor.PdDialogTitle; }
			set { _accessor.PdDialogTitle = value; }
		}

        /// <summary>
        /// Gets the ID of this PatchDeployment.
		/// <para>(Not to be confused with the <see cref="Uid"/> property.)</para>
        /// </summary>
        public int Id
		{
			get { return _accessor.PdID; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;install date&apos;. 
        /// </summary>
        public DateTime? InstallDate
		{
			get { return _accessor.PdInstallDate; }
			set { _accessor.PdInstallDate = value; }
		}

        /// <summary>
        /// Gets whether this PatchDeployment has not yet been persisted.
        /// </summary>
        public bool IsNew
		{
			get { return Id < 1; }
		}

        /// <summary>
        /// Gets or sets whether this PatchDeployment is uninstalling patches.
        /// </summary>
        public bool IsUninstall
		{
			get { return _accessor.IsUninstall; }
			set { _accessor.IsUninstall = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after dialog&apos; seconds.
        /// </summary>
        public short? RebootAfterDialogSeconds
		{
			get { return _accessor.PdRebootAfterDlgSeconds; }
			set { _accessor.PdRebootAfterDlgSeconds = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after earliest time&apos;.
        /// </summary>
        public DateTime? RebootAfterEarliestTime
		{
			get { return _accessor.PdRebootAfterEarliestTime; }
			set { _accessor.PdRebootAfterEarliestTime = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after extend minutes&apos;.
        /// </summary>
        public short? RebootAfterExtendMinutes
		{
			get { return _accessor.PdRebootAfterExtendMinutes; }
			set { _accessor.PdRebootAfterExtendMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after initial minutes&apos;.
        /// </summary>
        public short? RebootAfterInitialMinutes
		{
			get { return _accessor.PdRebootAfterInitialMinutes; }
			set { _accessor.PdRebootAfterInitialMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after latest time&apos;.
        /// </summary>
        public DateTime? RebootAfterLatestTime
		{
			get { return _accessor.PdRebootAfterLatestTime; }
			set { _accessor.PdRebootAfterLatestTime = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after max minutes&apos;.
        /// </summary>
        public short? RebootAfterMaxMinutes
		{
			get { return _accessor.PdRebootAfterMaxMinutes; }
			set { _accessor.PdRebootAfterMaxMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after safe options&apos;.
        /// </summary>
        public RebootInteractionOptions RebootAfterSafeOptions
		{
			// The raw short goes through the template's mapping on read. On write, the enum is
			// cast straight back to short, so the stored value is the enum's numeric value.
			get { return PatchDeployTemplate.MapRebootInteractionOptions(_accessor.PdRebootAfterSafeOptions); }
			set { _accessor.PdRebootAfterSafeOptions = (short)value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot after when&apos;.
        /// </summary>
        public RebootWhenOption RebootAfterWhen
		{
			get { return PatchDeployTemplate.MapToRebootWhen(_accessor.PdRebootAfterWhen); }
			set { _accessor.PdRebootAfterWhen = (short)value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before dialog&apos; seconds.
        /// </summary>
        public short? RebootBeforeDialogSeconds
		{
			get { return _accessor.PdRebootBeforeDlgSeconds; }
			set { _accessor.PdRebootBeforeDlgSeconds = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before extend minutes&apos;.
        /// </summary>
        public short? RebootBeforeExtendMinutes
		{
			get { return _accessor.PdRebootBeforeExtendMinutes; }
			set { _accessor.PdRebootBeforeExtendMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before initial minutes&apos;.
        /// </summary>
        public short? RebootBeforeInitialMinutes
		{
			get { return _accessor.PdRebootBeforeInitialMinutes; }
			set { _accessor.PdRebootBeforeInitialMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before latest time&apos;.
        /// </summary>
        public DateTime? RebootBeforeLatestTime
		{
			get { return _accessor.PdRebootBeforeLatestTime; }
			set { _accessor.PdRebootBeforeLatestTime = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before max minutes&apos;.
        /// </summary>
        public short? RebootBeforeMaxMinutes
		{
			get { return _accessor.PdRebootBeforeMaxMinutes; }
			set { _accessor.PdRebootBeforeMaxMinutes = value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before safe options&apos;.
        /// </summary>
        public RebootInteractionOptions RebootBeforeSafeOptions
		{
			get { return PatchDeployTemplate.MapRebootInteractionOptions(_accessor.PdRebootBeforeSafeOptions); }
			set { _accessor.PdRebootBeforeSafeOptions = (short)value; }
		}

        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;reboot before when&apos;.
        /// </summary>
        public RebootWhenOption RebootBeforeWhen
		{
			get { return PatchDeployTemplate.MapToRebootWhen(_accessor.PdRebootBeforeWhen); }
			set { _accessor.PdRebootBeforeWhen = (short)value; }
		}

        /// <summary>
        /// Gets or sets whether to remove PatchDeployment&apos;s temp patch files.
        /// </summary>
        public bool RemoveTempFiles
		{
			get { return _accessor.PdRemoveTempFiles; }
			set { _accessor.PdRemoveTempFiles = value; }
		}

        /// <summary>
        /// Gets or sets whether the reports have been emailed from this PatchDeployment.
        /// </summary>
        public bool ReportsEmailed
		{
			get { return _accessor.PdReportsEmailed; }
			set { _accessor.PdReportsEmailed = value; }
		}

        /// <summary>
        /// Gets or sets whether to show PatchDeployment&apos;s &apos;deployment dialog&apos; prior to deployment start. 
        /// </summary>
        public bool ShowDialog
		{
			get { return _accessor.PdShowDialog; }
			set { _accessor.PdShowDialog = value; }
		}
		
        /// <summary>
        /// Gets or sets whether PatchDeployment&apos;s EffectivePatches will ShutdownIIS. 
        /// </summary>
        public bool ShutdownIis
		{
			get { return _accessor.PdShutdownIIS; }
			set { _accessor.PdShutdownIIS = value; }
		}

        /// <summary>
        /// Gets or sets whether PatchDeployment&apos;s EffectivePatches will ShutdownSqlServer. 
        /// </summary>
        public bool ShutdownSqlServer
		{
			get { return _accessor.PdShutdownSQL; }
			set { _accessor.PdShutdownSQL = value; }
		}

        /// <summary>
        /// Gets or sets the SourceType that will be used to download PatchDeployment&apos;s EffectivePatch Software and Binaries.
        /// </summary>
        public SourceType SourceType
		{
			// This is a plain byte cast in both directions. The enum's numeric values must match
			// what the database stores.
			get { return (SourceType)_accessor.SourceType; }
			set { _accessor.SourceType = (byte)value; }
		}

        /// <summary>
        /// Gets or sets the PatchDeployment&apos;s &apos;stage date&apos; Date in UTC format. 
        /// </summary>
        public DateTime? StageDate
		{
			get { return _accessor.StageDate != null ? (DateTime?)DateTime.SpecifyKind(_accessor.StageDate.Value, DateTimeKind.Utc) : null; }
			// A value with Kind Local or Unspecified is treated as local time by ToUniversalTime
			// and converted. A value already in UTC is stored unchanged. Null clears the stored
			// date.
			set
			{
				_accessor.StageDate = value.HasValue
					? (DateTime?)value.Value.ToUniversalTime()
					: null;
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="StageType"/> for this PatchDeployment.
        /// </summary>
        public StageType StageType
		{
			get { return (StageType)_accessor.StageType; }
			set { _accessor.StageType = (byte)value; }
		}

        /// <summary>
        /// Gets PatchDeployment&apos;s &apos;deployment status&apos;.
        /// </summary>
        public string Status
		{
			get { return _accessor.PdStatus; }
		}

        /// <summary>
        /// Gets or sets the ID this PatchDeployment&apos;s PatchDeploymentTemplate.
        /// </summary>
        public int? TemplateId
		{
			get { return _accessor.PdDeployTemplateID; }
			set { _accessor.PdDeployTemplateID = value; }
		}

        /// <summary>
        /// Gets or sets the Name of the <see cref="PatchDeployTemplate"/> this PatchDeployment was &apos;sourced&apos; from.
        /// </summary>
        public string TemplateName
		{
			get { return _accessor.DeployTemplateName; }
			set { _accessor.DeployTemplateName = value; }
		}


        /// <summary>
        /// Gets or sets PatchDeployment&apos;s &apos;name&apos;.
        /// </summary>
        public string Name
        {
            get { return _accessor.PdName; }
            set { _accessor.PdName = value; }
        }

        /// <summary>
        /// Gets or sets whether post-patch tracker messages (&apos;ppt-messages&apos;) are enabled.
        /// </summary>
        public bool TrackerMessages
		{
			get { return _accessor.PdPPTMessages; }
			set { _accessor.PdPPTMessages = value; }
		}

        /// <summary>
        /// Gets or sets the &apos;universal&apos; ID of this PatchDeployment.
        /// </summary>
        public Guid Uid
		{
			get { return _accessor.Id; }
			set { _accessor.Id = value; }
		}

        #region Equatable<PatchDeployment>
        /// <summary>
        /// Two instances are equal when their accessors share the same Guid, even if their integer
        /// Ids differ. This keeps unsaved instances (Id -1) apart, because each one gets a fresh
        /// Guid.
        /// </summary>
        public bool Equals(PatchDeployment other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (ReferenceEquals(other, null))
                return false;
            return _accessor.Id == other._accessor.Id;
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="PatchDeployment"/> class.
        /// </summary>
        public PatchDeployment()
        {
            // PdID = -1 makes IsNew true until the database assigns an Id. The Guid is generated
            // here, so every new deployment is distinct under Equals. SourceType is set as the raw
            // byte 1.
            _accessor = new PatchDeploymentsAccessor
            {
                PdID = -1,
                PdShutdownSQL = false,
                PdShutdownIIS = false,
                PdRemoveTempFiles = false,
                PdShowDialog = false,
                PdShutdownExchange = false,
                PdPPTMessages = false,
                PdReportsEmailed = false,
                PdRebootBeforeWhen = 0,
                PdRebootBeforeSafeOptions = 0,
                PdRebootBeforeInitialMinutes = 0,
                PdRebootBeforeExtendMinutes = 0,
                PdRebootBeforeMaxMinutes = 0,
                PdRebootBeforeDlgSeconds = 0,
                PdRebootAfterWhen = 0,
                PdRebootAfterSafeOptions = 0,
                PdRebootAfterInitialMinutes = 0,
                PdRebootAfterExtendMinutes = 0,
                PdRebootAfterMaxMinutes = 0,
                PdRebootAfterDlgSeconds = 0,
                Id = Guid.NewGuid(),
                IsUninstall = false,
                SourceType = 1
            };

            // These go through the property setters after the accessor exists, because the setters
            // write the enum values into the accessor.
            DeploymentType = DeploymentType.Immediately;
            StageType = StageType.Immediately;
        }

        internal PatchDeployment(PatchDeploymentsAccessor accessor)
        {
            _accessor = accessor;

            // The stored stage date is assumed to be UTC already. SpecifyKind only relabels the
            // Kind and does not shift the time. For example, 10:00 stays 10:00, now with Kind Utc.
            _stageDate = _accessor.StageDate != null
                ? (DateTime?)DateTime.SpecifyKind(_accessor.StageDate.Value, DateTimeKind.Utc)
                : null;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PatchDeployment);
        }

        /// <summary>
        /// This hashes the same Guid that Equals compares, so hash-based collections stay
        /// consistent with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return _accessor.Id.GetHashCode();
        }

        internal static DeploymentType Map(int? pdInstallType)
        {
            if (!pdInstallType.HasValue)
                return DeploymentType.Invalid;
            
            return (DeploymentType)pdInstallType.Value;
        }

        /// <summary>
        /// A null accessor yields null rather than an entity.
        /// </summary>
        internal static PatchDeployment Bind(PatchDeploymentsAccessor accessor)
        {
            return accessor != null ? new PatchDeployment(accessor) : null;
        }

        /// <summary>
        /// Output order and length match the input list.
        /// </summary>
        internal static PatchDeployment[] Bind(IList<PatchDeploymentsAccessor> accessors)
        {
            return accessors
                .Select(accessor => new PatchDeployment(accessor))
                .ToArray();
        }
    }
}
