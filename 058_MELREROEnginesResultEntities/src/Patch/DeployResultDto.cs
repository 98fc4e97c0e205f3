/*
 * Declares the serializable record of one patch deployment: its options for staging, scheduling,
 * reboots, service shutdowns, the dialog and cleanup, who deployed it, its source, and the
 * MachineDeploymentStatusDto entries collected for it. It extends ResolutionEntityDto, whose data
 * members are serialized before these ones. Every property stores its value as given, so
 * combinations such as ShowDialog with an empty DialogTitle are not checked.
 */
namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    using SourceType = MELRERO.Engines.SourceType;

    /// <summary>
    /// A patch deployment made to a machine: how it was configured and the status history it reported.
    /// </summary>
    [DataContract(Name = "DeployResult", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class DeployResultDto : ResolutionEntityDto
    {
        private bool _backupFiles;
        private string _deployedBy;
        private DeploymentTypeDto _deployType;
        private string _dialogDescription;
        private string _dialogTitle;
        private bool _isQuiteMode;
        private bool _isUninstall;
        /// <summary>
        /// Null when the data has none. The entries keep the order in which they were serialized.
        /// </summary>
        private MachineDeploymentStatusDto[] _machineDeploymentStatuses;
        /// <summary>
        /// Pre- and post-deployment reboots use the same type, and either may be null when missing.
        /// </summary>
        private RebootConfigurationDto _postDeployReboot;
        private RebootConfigurationDto _preDeployReboot;
        private bool _removeTempFiles;
        /// <summary>
        /// Guid is a value type, so a missing ResultId reads back as Guid.Empty rather than null.
        /// </summary>
        private Guid _resultId;
        /// <summary>
        /// Null means no scheduled install time. StageDate below follows the same rule.
        /// </summary>
        private DateTime? _scheduledInstall;
        private bool _showDialog;
        private bool _showTrackerMessages;
        private bool _shutdownExchange;
        private bool _shutdownIis;
        private bool _shutdownSql;
        private SourceType _source;
        private DateTime? _stageDate;
        private StageTypeDto _stageType;
        private string _statusMessage;

        /// <summary>
        /// With no Order set, members are written alphabetically, starting with BackupFiles, and
        /// after the base class members.
        /// </summary>
        [DataMember]
        public bool BackupFiles
        {
            get { return this._backupFiles; }
            set { this._backupFiles = value; }
        }

        [DataMember]
        public string DeployedBy
        {
            get { return this._deployedBy; }
            set { this._deployedBy = value; }
        }

        [DataMember]
        public DeploymentTypeDto DeployType
        {
            get { return this._deployType; }
            set { this._deployType = value; }
        }

        [DataMember]
        public string DialogDescription
        {
            get { return this._dialogDescription; }
            set { this._dialogDescription = value; }
        }

        [DataMember]
        public string DialogTitle
        {
            get { return this._dialogTitle; }
            set { this._dialogTitle = value; }
        }

        [DataMember]
        public bool IsQuiteMode
        {
            get { return this._isQuiteMode; }
            set { this._isQuiteMode = value; }
        }

        [DataMember]
        public bool IsUninstall
        {
            get { return this._isUninstall; }
            set { this._isUninstall = value; }
        }

        [DataMember]
        public MachineDeploymentStatusDto[] MachineDeploymentStatuses
        {
            get { return this._machineDeploymentStatuses; }
            set { this._machineDeploymentStatuses = value; }
        }

        [DataMember]
        public RebootConfigurationDto PostDeployReboot
        {
            get { return this._postDeployReboot; }
            set { this._postDeployReboot = value; }
        }

        [DataMember]
        public RebootConfigurationDto PreDeployReboot
        {
            get { return this._preDeployReboot; }
            set { this._preDeployReboot = value; }
        }

        [DataMember]
        public bool RemoveTempFiles
        {
            get { return this._removeTempFiles; }
            set { this._removeTempFiles = value; }
        }

        [DataMember]
        public Guid ResultId
        {
            get { return this._resultId; }
            set { this._resultId = value; }
        }

        [DataMember]
        public DateTime? ScheduledInstall
        {
            get { return this._scheduledInstall; }
            set { this._scheduledInstall = value; }
        }

        [DataMember]
        public bool ShowDialog
        {
            get { return this._showDialog; }
            set { this._showDialog = value; }
        }

        [DataMember]
        public bool ShowTrackerMessages
        {
            get { return this._showTrackerMessages; }
            set { this._showTrackerMessages = value; }
        }

        /// <summary>
        /// The three shutdown flags are independent of each other and read false when missing.
        /// </summary>
        [DataMember]
        public bool ShutdownExchange
        {
            get { return this._shutdownExchange; }
            set { this._shutdownExchange = value; }
        }

        [DataMember]
        public bool ShutdownIis
        {
            get { return this._shutdownIis; }
            set { this._shutdownIis = value; }
        }

        [DataMember]
        public bool ShutdownSql
        {
            get { return this._shutdownSql; }
            set { this._shutdownSql = value; }
        }

        /// <summary>
        /// Source travels by enum name. A name the receiving SourceType does not define makes
        /// deserialization fail.
        /// </summary>
        [DataMember]
        public SourceType Source
        {
            get { return this._source; }
            set { this._source = value; }
        }

        [DataMember]
        public DateTime? StageDate
        {
            get { return this._stageDate; }
            set { this._stageDate = value; }
        }

        [DataMember]
        public StageTypeDto StageType
        {
            get { return this._stageType; }
            set { this._stageType = value; }
        }

        /// <summary>
        /// A plain string here, unlike DetectedPatchDto.StatusMessage, which uses its own type.
        /// </summary>
        [DataMember]
        public string StatusMessage
        {
            get { return this._statusMessage; }
            set { this._statusMessage = value; }
        }
    }
}
