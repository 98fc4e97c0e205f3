using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeployTemplatesAccessor : AccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 45;

        private const int DeploytIDColumnIndex = 0;
        private const int DeploytNameColumnIndex = 1;
        private const int DeploytDescriptionColumnIndex = 2;
        private const int DeploytShutdownSQLColumnIndex = 3;
        private const int DeploytShutdownIISColumnIndex = 4;
        private const int DeploytRemoveTempFilesColumnIndex = 5;
        private const int DeploytSystemColumnIndex = 6;
        private const int DeploytCreatorNameColumnIndex = 7;
        private const int DeploytShowDialogColumnIndex = 8;
        private const int DeploytDialogTitleColumnIndex = 9;
        private const int DeploytDialogDescriptionColumnIndex = 10;
        private const int DeploytShutdownExchangeColumnIndex = 11;
        private const int DeploytRebootBeforeWhenColumnIndex = 12;
        private const int DeploytRebootBeforeSafeOptionsColumnIndex = 13;
        private const int DeploytRebootBeforeLatestTimeColumnIndex = 14;
        private const int DeploytRebootBeforeInitialMinutesColumnIndex = 15;
        private const int DeploytRebootBeforeExtendMinutesColumnIndex = 16;
        private const int DeploytRebootBeforeMaxMinutesColumnIndex = 17;
        private const int DeploytRebootBeforeDlgSecondsColumnIndex = 18;
        private const int DeploytRebootAfterWhenColumnIndex = 19;
        private const int DeploytRebootAfterSafeOptionsColumnIndex = 20;
        private const int DeploytRebootAfterEarliestTimeColumnIndex = 21;
        private const int DeploytRebootAfterLatestTimeColumnIndex = 22;
        private const int DeploytRebootAfterInitialMinutesColumnIndex = 23;
        private const int DeploytRebootAfterExtendMinutesColumnIndex = 24;
        private const int DeploytRebootAfterMaxMinutesColumnIndex = 25;
        private const int DeploytRebootAfterDlgSecondsColumnIndex = 26;
        private const int DeploytPPTMessagesColumnIndex = 27;
        private const int DeploytUseRelayServersColumnIndex = 28;
        private const int DeploytUseDefaultRSColumnIndex = 29;
        private const int DeploytDefaultRelayIDColumnIndex = 30;
        private const int DeploytUseVendorSiteColumnIndex = 31;
        private const int DeploytRelayErrorRetryColumnIndex = 32;
        private const int DeploytRSStaggerStartsColumnIndex = 33;
        private const int DeploytRSSStartupMinutesColumnIndex = 34;
        private const int DeploytTimeTillEmailNotifyColumnIndex = 35;
        private const int PartIdColumnIndex = 36;
        private const int TargetPowerStateColumnIndex = 37;
        private const int TakePreDeploymentSnapshotColumnIndex = 38;
        private const int TakePostDeploymentSnapshotColumnIndex = 39;
        private const int MaxSnapshotCountColumnIndex = 40;
        private const int OldestSnapshotInDaysColumnIndex = 41;
        private const int VersionColumnIndex = 42;
        private const int UseDistributionServerByIPRangeColumnIndex = 43;
        private const int PathColumnIndex = 44;

        internal const int DeploytNameLength = 255;
        internal const int DeploytDescriptionLength = 255;
        internal const int DeploytCreatorNameLength = 256;
        internal const int DeploytDialogTitleLength = 20;
        internal const int DeploytDialogDescriptionLength = 100;
        internal const int PathLength = 500;

        #region Constructor

        public DeployTemplatesAccessor()
            : base(NumberOfColumns)
        {
        }

        #endregion

        #region Properties

        internal int DeploytID { get => _data.DeploytID.Value; set => _data.DeploytID = value; }
        internal String DeploytName
        {
            get => _data.DeploytName;
            set
            {
                Validation.ValidateParameter(value, "deploytName", DeploytNameLength);

                _data.DeploytName = value;
                SetFieldModified(DeploytNameColumnIndex);
            }
        }

        internal String DeploytDescription
        {
            get => _data.DeploytDescription;
            set
            {
                Validation.ValidateNullableParameter(value, "deploytDescription", DeploytDescriptionLength);

                _data.DeploytDescription = value;
                SetFieldModified(DeploytDescriptionColumnIndex);
            }
        }

        internal bool DeploytShutdownSQL { get => _data.DeploytShutdownSQL.Value; set { _data.DeploytShutdownSQL = value; SetFieldModified(DeploytShutdownSQLColumnIndex); } }
        internal bool DeploytShutdownIIS { get => _data.DeploytShutdownIIS.Value; set { _data.DeploytShutdownIIS = value; SetFieldModified(DeploytShutdownIISColumnIndex); } }
        internal bool DeploytRemoveTempFiles { get => _data.DeploytRemoveTempFiles.Value; set { _data.DeploytRemoveTempFiles = value; SetFieldModified(DeploytRemoveTempFilesColumnIndex); } }
        internal bool DeploytSystem { get => _data.DeploytSystem.Value; set { _data.DeploytSystem = value; SetFieldModified(DeploytSystemColumnIndex); } }
        internal String DeploytCreatorName
        {
            get => _data.DeploytCreatorName;
            set
            {
                Validation.ValidateNullableParameter(value, "deploytCreatorName", DeploytCreatorNameLength);

                _data.DeploytCreatorName = value;
                SetFieldModified(DeploytCreatorNameColumnIndex);
            }
        }

        internal bool DeploytShowDialog { get => _data.DeploytShowDialog.Value; set { _data.DeploytShowDialog = value; SetFieldModified(DeploytShowDialogColumnIndex); } }
        internal String DeploytDialogTitle
        {
            get => _data.DeploytDialogTitle;
            set
            {
                Validation.ValidateNullableParameter(value, "deploytDialogTitle", DeploytDialogTitleLength);
                _data.DeploytDialogTitle = value;
                SetFieldModified(DeploytDialogTitleColumnIndex);
            }
        }

        internal String DeploytDialogDescription
        {
            get => _data.DeploytDialogDescription;
            set
            {
                Validation.ValidateNullableParameter(value, "deploytDialogDescription", DeploytDialogDescriptionLength);

                _data.DeploytDialogDescription = value;
                SetFieldModified(DeploytDialogDescriptionColumnIndex);
            }
        }

        internal bool DeploytShutdownExchange { get => _data.DeploytShutdownExchange.Value; set { _data.DeploytShutdownExchange = value; SetFieldModified(DeploytShutdownExchangeColumnIndex); } }
        internal Int16? DeploytRebootBeforeWhen { get => _data.DeploytRebootBeforeWhen; set { _data.DeploytRebootBeforeWhen = value; SetFieldModified(DeploytRebootBeforeWhenColumnIndex); } }
        internal Int16? DeploytRebootBeforeSafeOptions { get => _data.DeploytRebootBeforeSafeOptions; set { _data.DeploytRebootBeforeSafeOptions = value; SetFieldModified(DeploytRebootBeforeSafeOptionsColumnIndex); } }
        internal DateTime? DeploytRebootBeforeLatestTime { get => _data.DeploytRebootBeforeLatestTime; set { _data.DeploytRebootBeforeLatestTime = Normalize(value); SetFieldModified(DeploytRebootBeforeLatestTimeColumnIndex); } }
        internal Int16? DeploytRebootBeforeInitialMinutes { get => _data.DeploytRebootBeforeInitialMinutes; set { _data.DeploytRebootBeforeInitialMinutes = value; SetFieldModified(DeploytRebootBeforeInitialMinutesColumnIndex); } }
        internal Int16? DeploytRebootBeforeExtendMinutes { get => _data.DeploytRebootBeforeExtendMinutes; set { _data.DeploytRebootBeforeExtendMinutes = value; SetFieldModified(DeploytRebootBeforeExtendMinutesColumnIndex); } }
        internal Int16? DeploytRebootBeforeMaxMinutes { get => _data.DeploytRebootBeforeMaxMinutes; set { _data.DeploytRebootBeforeMaxMinutes = value; SetFieldModified(DeploytRebootBeforeMaxMinutesColumnIndex); } }
        internal Int16? DeploytRebootBeforeDlgSeconds { get => _data.DeploytRebootBeforeDlgSeconds; set { _data.DeploytRebootBeforeDlgSeconds = value; SetFieldModified(DeploytRebootBeforeDlgSecondsColumnIndex); } }
        internal Int16? DeploytRebootAfterWhen { get => _data.DeploytRebootAfterWhen; set { _data.DeploytRebootAfterWhen = value; SetFieldModified(DeploytRebootAfterWhenColumnIndex); } }
        internal Int16? DeploytRebootAfterSafeOptions { get => _data.DeploytRebootAfterSafeOptions; set { _data.DeploytRebootAfterSafeOptions = value; SetFieldModified(DeploytRebootAfterSafeOptionsColumnIndex); } }
        internal DateTime? DeploytRebootAfterEarliestTime { get => _data.DeploytRebootAfterEarliestTime; set { _data.DeploytRebootAfterEarliestTime = Normalize(value); SetFieldModified(DeploytRebootAfterEarliestTimeColumnIndex); } }
        internal DateTime? DeploytRebootAfterLatestTime { get => _data.DeploytRebootAfterLatestTime; set { _data.DeploytRebootAfterLatestTime = Normalize(value); SetFieldModified(DeploytRebootAfterLatestTimeColumnIndex); } }
        internal Int16? DeploytRebootAfterInitialMinutes { get => _data.DeploytRebootAfterInitialMinutes; set { _data.DeploytRebootAfterInitialMinutes = value; SetFieldModified(DeploytRebootAfterInitialMinutesColumnIndex); } }
        internal Int16? DeploytRebootAfterExtendMinutes { get => _data.DeploytRebootAfterExtendMinutes; set { _data.DeploytRebootAfterExtendMinutes = value; SetFieldModified(DeploytRebootAfterExtendMinutesColumnIndex); } }
        internal Int16? DeploytRebootAfterMaxMinutes { get => _data.DeploytRebootAfterMaxMinutes; set { _data.DeploytRebootAfterMaxMinutes = value; SetFieldModified(DeploytRebootAfterMaxMinutesColumnIndex); } }
        internal Int16? DeploytRebootAfterDlgSeconds { get => _data.DeploytRebootAfterDlgSeconds; set { _data.DeploytRebootAfterDlgSeconds = value; SetFieldModified(DeploytRebootAfterDlgSecondsColumnIndex); } }
        internal bool DeploytPPTMessages { get => _data.DeploytPPTMessages.Value; set { _data.DeploytPPTMessages = value; SetFieldModified(DeploytPPTMessagesColumnIndex); } }
        internal bool DeploytUseRelayServers { get => _data.DeploytUseRelayServers.Value; set { _data.DeploytUseRelayServers = value; SetFieldModified(DeploytUseRelayServersColumnIndex); } }
        internal bool DeploytUseDefaultRS { get => _data.DeploytUseDefaultRS.Value; set { _data.DeploytUseDefaultRS = value; SetFieldModified(DeploytUseDefaultRSColumnIndex); } }
        internal int? DeploytDefaultRelayID { get => _data.DeploytDefaultRelayID; set { _data.DeploytDefaultRelayID = value; SetFieldModified(DeploytDefaultRelayIDColumnIndex); } }
        internal bool DeploytUseVendorSite { get => _data.DeploytUseVendorSite.Value; set { _data.DeploytUseVendorSite = value; SetFieldModified(DeploytUseVendorSiteColumnIndex); } }
        internal int? DeploytRelayErrorRetry { get => _data.DeploytRelayErrorRetry; set { _data.DeploytRelayErrorRetry = value; SetFieldModified(DeploytRelayErrorRetryColumnIndex); } }
        internal bool DeploytRSStaggerStarts { get => _data.DeploytRSStaggerStarts.Value; set { _data.DeploytRSStaggerStarts = value; SetFieldModified(DeploytRSStaggerStartsColumnIndex); } }
        internal int? DeploytRSSStartupMinutes { get => _data.DeploytRSSStartupMinutes; set { _data.DeploytRSSStartupMinutes = value; SetFieldModified(DeploytRSSStartupMinutesColumnIndex); } }
        internal int? DeploytTimeTillEmailNotify { get => _data.DeploytTimeTillEmailNotify; set { _data.DeploytTimeTillEmailNotify = value; SetFieldModified(DeploytTimeTillEmailNotifyColumnIndex); } }
        internal Guid PartId { get => _data.PartId.Value; set { _data.PartId = value; SetFieldModified(PartIdColumnIndex); } }
        internal short TargetPowerState { get => _data.TargetPowerState.Value; set { _data.TargetPowerState = value; SetFieldModified(TargetPowerStateColumnIndex); } }
        internal bool TakePreDeploymentSnapshot { get => _data.TakePreDeploymentSnapshot.Value; set { _data.TakePreDeploymentSnapshot = value; SetFieldModified(TakePreDeploymentSnapshotColumnIndex); } }
        internal bool TakePostDeploymentSnapshot { get => _data.TakePostDeploymentSnapshot.Value; set { _data.TakePostDeploymentSnapshot = value; SetFieldModified(TakePostDeploymentSnapshotColumnIndex); } }
        internal byte? MaxSnapshotCount { get => _data.MaxSnapshotCount; set { _data.MaxSnapshotCount = value; SetFieldModified(MaxSnapshotCountColumnIndex); } }
        internal byte? OldestSnapshotInDays { get => _data.OldestSnapshotInDays; set { _data.OldestSnapshotInDays = value; SetFieldModified(OldestSnapshotInDaysColumnIndex); } }
        internal byte[] Version { get => _data.Version; set => _data.Version = value; }
        internal bool UseDistributionServerByIPRange { get => _data.UseDistributionServerByIPRange.Value; set { _data.UseDistributionServerByIPRange = value; SetFieldModified(UseDistributionServerByIPRangeColumnIndex); } }

        internal String Path
        {
            get => _data.Path;
            set
            {
                Validation.ValidateNullableParameter(value, "path", PathLength);

                _data.Path = value;
                SetFieldModified(PathColumnIndex);
            }
        }
        #endregion

        internal struct DataCapsule
        {
            internal Int32? DeploytID;
            internal String DeploytName;
            internal String DeploytDescription;
            internal Boolean? DeploytShutdownSQL;
            internal Boolean? DeploytShutdownIIS;
            internal Boolean? DeploytRemoveTempFiles;
            internal Boolean? DeploytSystem;
            internal String DeploytCreatorName;
            internal Boolean? DeploytShowDialog;
            internal String DeploytDialogTitle;
            internal String DeploytDialogDescription;
            internal Boolean? DeploytShutdownExchange;
            internal Int16? DeploytRebootBeforeWhen;
            internal Int16? DeploytRebootBeforeSafeOptions;
            internal DateTime? DeploytRebootBeforeLatestTime;
            internal Int16? DeploytRebootBeforeInitialMinutes;
            internal Int16? DeploytRebootBeforeExtendMinutes;
            internal Int16? DeploytRebootBeforeMaxMinutes;
            internal Int16? DeploytRebootBeforeDlgSeconds;
            internal Int16? DeploytRebootAfterWhen;
            internal Int16? DeploytRebootAfterSafeOptions;
            internal DateTime? DeploytRebootAfterEarliestTime;
            internal DateTime? DeploytRebootAfterLatestTime;
            internal Int16? DeploytRebootAfterInitialMinutes;
            internal Int16? DeploytRebootAfterExtendMinutes;
            internal Int16? DeploytRebootAfterMaxMinutes;
            internal Int16? DeploytRebootAfterDlgSeconds;
            internal Boolean? DeploytPPTMessages;
            internal Boolean? DeploytUseRelayServers;
            internal Boolean? DeploytUseDefaultRS;
            internal Int32? DeploytDefaultRelayID;
            internal Boolean? DeploytUseVendorSite;
            internal Int32? DeploytRelayErrorRetry;
            internal Boolean? DeploytRSStaggerStarts;
            internal Int32? DeploytRSSStartupMinutes;
            internal Int32? DeploytTimeTillEmailNotify;
            internal Guid? PartId;
            internal Int16? TargetPowerState;
            internal Boolean? TakePreDeploymentSnapshot;
            internal Boolean? TakePostDeploymentSnapshot;
            internal Byte? MaxSnapshotCount;
            internal Byte? OldestSnapshotInDays;
            internal byte[] Version;
            internal Boolean? UseDistributionServerByIPRange;
            internal String Path;
        }


        #region Public methods

        internal bool IsDeploytNameModified() => GetFieldModified(DeploytNameColumnIndex);

        internal bool IsDeploytDescriptionModified() => GetFieldModified(DeploytDescriptionColumnIndex);

        internal bool IsDeploytShutdownSQLModified() => GetFieldModified(DeploytShutdownSQLColumnIndex);

        internal bool IsDeploytShutdownIISModified() => GetFieldModified(DeploytShutdownIISColumnIndex);

        internal bool IsDeploytRemoveTempFilesModified() => GetFieldModified(DeploytRemoveTempFilesColumnIndex);

        internal bool IsDeploytSystemModified() => GetFieldModified(DeploytSystemColumnIndex);

        internal bool IsDeploytCreatorNameModified() => GetFieldModified(DeploytCreatorNameColumnIndex);

        internal bool IsDeploytShowDialogModified() => GetFieldModified(DeploytShowDialogColumnIndex);

        internal bool IsDeploytDialogTitleModified() => GetFieldModified(DeploytDialogTitleColumnIndex);

        internal bool IsDeploytDialogDescriptionModified() => GetFieldModified(DeploytDialogDescriptionColumnIndex);

        internal bool IsDeploytShutdownExchangeModified() => GetFieldModified(DeploytShutdownExchangeColumnIndex);

        internal bool IsDeploytRebootBeforeWhenModified() => GetFieldModified(DeploytRebootBeforeWhenColumnIndex);

        internal bool IsDeploytRebootBeforeSafeOptionsModified() => GetFieldModified(DeploytRebootBeforeSafeOptionsColumnIndex);

        internal bool IsDeploytRebootBeforeLatestTimeModified() => GetFieldModified(DeploytRebootBeforeLatestTimeColumnIndex);

        internal bool IsDeploytRebootBeforeInitialMinutesModified() => GetFieldModified(DeploytRebootBeforeInitialMinutesColumnIndex);

        internal bool IsDeploytRebootBeforeExtendMinutesModified() => GetFieldModified(DeploytRebootBeforeExtendMinutesColumnIndex);

        internal bool IsDeploytRebootBeforeMaxMinutesModified() => GetFieldModified(DeploytRebootBeforeMaxMinutesColumnIndex);

        internal bool IsDeploytRebootBeforeDlgSecondsModified() => GetFieldModified(DeploytRebootBeforeDlgSecondsColumnIndex);

        internal bool IsDeploytRebootAfterWhenModified() => GetFieldModified(DeploytRebootAfterWhenColumnIndex);

        internal bool IsDeploytRebootAfterSafeOptionsModified() => GetFieldModified(DeploytRebootAfterSafeOptionsColumnIndex);

        internal bool IsDeploytRebootAfterEarliestTimeModified() => GetFieldModified(DeploytRebootAfterEarliestTimeColumnIndex);

        internal bool IsDeploytRebootAfterLatestTimeModified() => GetFieldModified(DeploytRebootAfterLatestTimeColumnIndex);

        internal bool IsDeploytRebootAfterInitialMinutesModified() => GetFieldModified(DeploytRebootAfterInitialMinutesColumnIndex);

        internal bool IsDeploytRebootAfterExtendMinutesModified() => GetFieldModified(DeploytRebootAfterExtendMinutesColumnIndex);

        internal bool IsDeploytRebootAfterMaxMinutesModified() => GetFieldModified(DeploytRebootAfterMaxMinutesColumnIndex);

        internal bool IsDeploytRebootAfterDlgSecondsModified() => GetFieldModified(DeploytRebootAfterDlgSecondsColumnIndex);

        internal bool IsDeploytPPTMessagesModified() => GetFieldModified(DeploytPPTMessagesColumnIndex);

        internal bool IsDeploytUseRelayServersModified() => GetFieldModified(DeploytUseRelayServersColumnIndex);

        internal bool IsDeploytUseDefaultRSModified() => GetFieldModified(DeploytUseDefaultRSColumnIndex);

        internal bool IsDeploytDefaultRelayIDModified() => GetFieldModified(DeploytDefaultRelayIDColumnIndex);

        internal bool IsDeploytUseVendorSiteModified() => GetFieldModified(DeploytUseVendorSiteColumnIndex);

        internal bool IsDeploytRelayErrorRetryModified() => GetFieldModified(DeploytRelayErrorRetryColumnIndex);

        internal bool IsDeploytRSStaggerStartsModified() => GetFieldModified(DeploytRSStaggerStartsColumnIndex);

        internal bool IsDeploytRSSStartupMinutesModified() => GetFieldModified(DeploytRSSStartupMinutesColumnIndex);

        internal bool IsDeploytTimeTillEmailNotifyModified() => GetFieldModified(DeploytTimeTillEmailNotifyColumnIndex);

        internal bool IsPartIdModified() => GetFieldModified(PartIdColumnIndex);

        internal bool IsTargetPowerStateModified() => GetFieldModified(TargetPowerStateColumnIndex);

        internal bool IsTakePreDeploymentSnapshotModified() => GetFieldModified(TakePreDeploymentSnapshotColumnIndex);

        internal bool IsTakePostDeploymentSnapshotModified() => GetFieldModified(TakePostDeploymentSnapshotColumnIndex);

        internal bool IsMaxSnapshotCountModified() => GetFieldModified(MaxSnapshotCountColumnIndex);

        internal bool IsOldestSnapshotInDaysModified() => GetFieldModified(OldestSnapshotInDaysColumnIndex);

        internal bool IsUseDistributionServerByIPRangeModified() => GetFieldModified(UseDistributionServerByIPRangeColumnIndex);
        
        internal bool IsPathModified() => GetFieldModified(PathColumnIndex);

        #endregion

        #region Protected Methods

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _data.DeploytID = reader.GetInt32(DeploytIDColumnIndex);
            _data.DeploytName = reader.GetString(DeploytNameColumnIndex);
            _data.DeploytDescription = reader.IsDBNull(DeploytDescriptionColumnIndex) ? null : reader.GetString(DeploytDescriptionColumnIndex);
            _data.DeploytShutdownSQL = reader.GetBoolean(DeploytShutdownSQLColumnIndex);
            _data.DeploytShutdownIIS = reader.GetBoolean(DeploytShutdownIISColumnIndex);
            _data.DeploytRemoveTempFiles = reader.GetBoolean(DeploytRemoveTempFilesColumnIndex);
            _data.DeploytSystem = reader.GetBoolean(DeploytSystemColumnIndex);
            _data.DeploytCreatorName = reader.IsDBNull(DeploytCreatorNameColumnIndex) ? null : reader.GetString(DeploytCreatorNameColumnIndex);
            _data.DeploytShowDialog = reader.GetBoolean(DeploytShowDialogColumnIndex);
            _data.DeploytDialogTitle = reader.IsDBNull(DeploytDialogTitleColumnIndex) ? null : reader.GetString(DeploytDialogTitleColumnIndex);
            _data.DeploytDialogDescription = reader.IsDBNull(DeploytDialogDescriptionColumnIndex) ? null : reader.GetString(DeploytDialogDescriptionColumnIndex);
            _data.DeploytShutdownExchange = reader.GetBoolean(DeploytShutdownExchangeColumnIndex);
            _data.DeploytRebootBeforeWhen = reader.IsDBNull(DeploytRebootBeforeWhenColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeWhenColumnIndex);
            _data.DeploytRebootBeforeSafeOptions = reader.IsDBNull(DeploytRebootBeforeSafeOptionsColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeSafeOptionsColumnIndex);
            _data.DeploytRebootBeforeLatestTime = reader.IsDBNull(DeploytRebootBeforeLatestTimeColumnIndex) ? null : (DateTime?)reader.GetDateTime(DeploytRebootBeforeLatestTimeColumnIndex);
            _data.DeploytRebootBeforeInitialMinutes = reader.IsDBNull(DeploytRebootBeforeInitialMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeInitialMinutesColumnIndex);
            _data.DeploytRebootBeforeExtendMinutes = reader.IsDBNull(DeploytRebootBeforeExtendMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeExtendMinutesColumnIndex);
            _data.DeploytRebootBeforeMaxMinutes = reader.IsDBNull(DeploytRebootBeforeMaxMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeMaxMinutesColumnIndex);
            _data.DeploytRebootBeforeDlgSeconds = reader.IsDBNull(DeploytRebootBeforeDlgSecondsColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootBeforeDlgSecondsColumnIndex);
            _data.DeploytRebootAfterWhen = reader.IsDBNull(DeploytRebootAfterWhenColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterWhenColumnIndex);
            _data.DeploytRebootAfterSafeOptions = reader.IsDBNull(DeploytRebootAfterSafeOptionsColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterSafeOptionsColumnIndex);
            _data.DeploytRebootAfterEarliestTime = reader.IsDBNull(DeploytRebootAfterEarliestTimeColumnIndex) ? null : (DateTime?)reader.GetDateTime(DeploytRebootAfterEarliestTimeColumnIndex);
            _data.DeploytRebootAfterLatestTime = reader.IsDBNull(DeploytRebootAfterLatestTimeColumnIndex) ? null : (DateTime?)reader.GetDateTime(DeploytRebootAfterLatestTimeColumnIndex);
            _data.DeploytRebootAfterInitialMinutes = reader.IsDBNull(DeploytRebootAfterInitialMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterInitialMinutesColumnIndex);
            _data.DeploytRebootAfterExtendMinutes = reader.IsDBNull(DeploytRebootAfterExtendMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterExtendMinutesColumnIndex);
            _data.DeploytRebootAfterMaxMinutes = reader.IsDBNull(DeploytRebootAfterMaxMinutesColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterMaxMinutesColumnIndex);
            _data.DeploytRebootAfterDlgSeconds = reader.IsDBNull(DeploytRebootAfterDlgSecondsColumnIndex) ? null : (Int16?)reader.GetInt16(DeploytRebootAfterDlgSecondsColumnIndex);
            _data.DeploytPPTMessages = reader.GetBoolean(DeploytPPTMessagesColumnIndex);
            _data.DeploytUseRelayServers = reader.GetBoolean(DeploytUseRelayServersColumnIndex);
            _data.DeploytUseDefaultRS = reader.GetBoolean(DeploytUseDefaultRSColumnIndex);
            _data.DeploytDefaultRelayID = reader.IsDBNull(DeploytDefaultRelayIDColumnIndex) ? null : (int?)reader.GetInt32(DeploytDefaultRelayIDColumnIndex);
            _data.DeploytUseVendorSite = reader.GetBoolean(DeploytUseVendorSiteColumnIndex);
            _data.DeploytRelayErrorRetry = reader.IsDBNull(DeploytRelayErrorRetryColumnIndex) ? null : (int?)reader.GetInt32(DeploytRelayErrorRetryColumnIndex);
            _data.DeploytRSStaggerStarts = reader.GetBoolean(DeploytRSStaggerStartsColumnIndex);
            _data.DeploytRSSStartupMinutes = reader.IsDBNull(DeploytRSSStartupMinutesColumnIndex) ? null : (int?)reader.GetInt32(DeploytRSSStartupMinutesColumnIndex);
            _data.DeploytTimeTillEmailNotify = reader.IsDBNull(DeploytTimeTillEmailNotifyColumnIndex) ? null : (int?)reader.GetInt32(DeploytTimeTillEmailNotifyColumnIndex);
            _data.PartId = reader.GetGuid(PartIdColumnIndex);
            _data.TargetPowerState = reader.GetInt16(TargetPowerStateColumnIndex);
            _data.TakePreDeploymentSnapshot = reader.GetBoolean(TakePreDeploymentSnapshotColumnIndex);
            _data.TakePostDeploymentSnapshot = reader.GetBoolean(TakePostDeploymentSnapshotColumnIndex);
            _data.MaxSnapshotCount = reader.IsDBNull(MaxSnapshotCountColumnIndex) ? null : (byte?)reader.GetByte(MaxSnapshotCountColumnIndex);
            _data.OldestSnapshotInDays = reader.IsDBNull(OldestSnapshotInDaysColumnIndex) ? null : (byte?)reader.GetByte(OldestSnapshotInDaysColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
            _data.UseDistributionServerByIPRange = reader.GetBoolean(UseDistributionServerByIPRangeColumnIndex);
            _data.Path = reader.IsDBNull(PathColumnIndex) ? null : reader.GetString(PathColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<String> nullableFields = new List<String>();

            if (_data.DeploytName == null) nullableFields.Add("deploytName");
            if (!_data.DeploytShutdownSQL.HasValue) nullableFields.Add("deploytShutdownSQL");
            if (!_data.DeploytShutdownIIS.HasValue) nullableFields.Add("deploytShutdownIIS");
            if (!_data.DeploytRemoveTempFiles.HasValue) nullableFields.Add("deploytRemoveTempFiles");
            if (!_data.DeploytSystem.HasValue) nullableFields.Add("deploytSystem");
            if (!_data.DeploytShowDialog.HasValue) nullableFields.Add("deploytShowDialog");
            if (!_data.DeploytShutdownExchange.HasValue) nullableFields.Add("deploytShutdownExchange");
            if (!_data.DeploytPPTMessages.HasValue) nullableFields.Add("deploytPPTMessages");
            if (!_data.DeploytUseRelayServers.HasValue) nullableFields.Add("deploytUseRelayServers");
            if (!_data.DeploytUseDefaultRS.HasValue) nullableFields.Add("deploytUseDefaultRS");
            if (!_data.DeploytUseVendorSite.HasValue) nullableFields.Add("deploytUseVendorSite");
            if (!_data.DeploytRSStaggerStarts.HasValue) nullableFields.Add("deploytRSStaggerStarts");
            if (!_data.PartId.HasValue) nullableFields.Add("partId");
            if (!_data.TargetPowerState.HasValue) nullableFields.Add("targetPowerState");
            if (!_data.TakePreDeploymentSnapshot.HasValue) nullableFields.Add("takePreDeploymentSnapshot");
            if (!_data.TakePostDeploymentSnapshot.HasValue) nullableFields.Add("takePostDeploymentSnapshot");
            if (!_data.UseDistributionServerByIPRange.HasValue) nullableFields.Add("useDistributionServerByIPRange");

            return nullableFields.ToArray();
        }

        #endregion
    }
}
