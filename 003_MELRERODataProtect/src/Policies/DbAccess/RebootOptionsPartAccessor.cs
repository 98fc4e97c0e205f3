namespace MELRERO.Data.Protect.Policies.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Text;
    using MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class RebootOptionsPartAccessor : AccessorBase
    {
        [GeneratedCode("DbalGenerator", "2.19.34467.0")]
        internal struct DataCapsule
        {
            internal Guid? PartId;

            internal short? ActionType;

            internal short? ScheduleType;

            internal DateTime? InteractiveCutoffDateTime;

            internal DateTime? ScheduledDateTime;

            internal short? InteractionType;

            internal int? TimeoutMinutes;

            internal int? CountDownMinutes;

            internal bool? IsExtendAllowed;

            internal int? ExtendIncrementMinutes;

            internal bool? IsCancelTimeoutAllowed;

            internal bool? IsCancelRebootAllowed;

            internal int? ShutdownDialogSeconds;

            internal bool? IsTemp;

            internal bool? IsSystem;

            internal string CreatorName;

            internal short? TargetPowerState;

            internal int? Id;

            internal string Name;

            internal string Description;

            internal byte[] Version;
        }

        #region Private Fields

        internal DataCapsule _data;

        private const Int32 NumberOfColumns = 21;

        private const Int32 PartIdColumnIndex = 0;
        private const Int32 ActionTypeColumnIndex = 1;
        private const Int32 ScheduleTypeColumnIndex = 2;
        private const Int32 InteractiveCutoffDateTimeColumnIndex = 3;
        private const Int32 ScheduledDateTimeColumnIndex = 4;
        private const Int32 InteractionTypeColumnIndex = 5;
        private const Int32 TimeoutMinutesColumnIndex = 6;
        private const Int32 CountDownMinutesColumnIndex = 7;
        private const Int32 IsExtendAllowedColumnIndex = 8;
        private const Int32 ExtendIncrementMinutesColumnIndex = 9;
        private const Int32 IsCancelTimeoutAllowedColumnIndex = 10;
        private const Int32 IsCancelRebootAllowedColumnIndex = 11;
        private const Int32 ShutdownDialogSecondsColumnIndex = 12;
        private const Int32 IsTempColumnIndex = 13;
        private const Int32 IsSystemColumnIndex = 14;
        private const Int32 CreatorNameColumnIndex = 15;
        private const Int32 TargetPowerStateColumnIndex = 16;
        private const Int32 IdColumnIndex = 17;
        private const Int32 NameColumnIndex = 18;
        private const Int32 DescriptionColumnIndex = 19;
        private const Int32 VersionColumnIndex = 20;

        #endregion

        #region Public Methods

        internal Guid PartId
        {
            get
            {
                return _data.PartId.Value;
            }

            set
            {
                _data.PartId = value;
            }
        }

        internal short ActionType
        {
            get
            {
                return _data.ActionType.Value;
            }

            set
            {
                _data.ActionType = value;
                SetFieldModified(ActionTypeColumnIndex);
            }
        }

        internal short ScheduleType
        {
            get
            {
                return _data.ScheduleType.Value;
            }

            set
            {
                _data.ScheduleType = value;
                SetFieldModified(ScheduleTypeColumnIndex);
            }
        }

        internal DateTime? InteractiveCutoffDateTime
        {
            get
            {
                return _data.InteractiveCutoffDateTime;
            }

            set
            {
                _data.InteractiveCutoffDateTime = Normalize(value);
                SetFieldModified(InteractiveCutoffDateTimeColumnIndex);
            }
        }

        internal DateTime? ScheduledDateTime
        {
            get
            {
                return _data.ScheduledDateTime;
            }

            set
            {
                _data.ScheduledDateTime = Normalize(value);
                SetFieldModified(ScheduledDateTimeColumnIndex);
            }
        }

        internal short InteractionType
        {
            get
            {
                return _data.InteractionType.Value;
            }

            set
            {
                _data.InteractionType = value;
                SetFieldModified(InteractionTypeColumnIndex);
            }
        }

        internal int? TimeoutMinutes
        {
            get
            {
                return _data.TimeoutMinutes;
            }

            set
            {
                _data.TimeoutMinutes = value;
                SetFieldModified(TimeoutMinutesColumnIndex);
            }
        }

        internal int? CountDownMinutes
        {
            get
            {
                return _data.CountDownMinutes;
            }

            set
            {
                _data.CountDownMinutes = value;
                SetFieldModified(CountDownMinutesColumnIndex);
            }
        }

        internal bool IsExtendAllowed
        {
            get
            {
                return _data.IsExtendAllowed.Value;
            }

            set
            {
                _data.IsExtendAllowed = value;
                SetFieldModified(IsExtendAllowedColumnIndex);
            }
        }

        internal int? ExtendIncrementMinutes
        {
            get
            {
                return _data.ExtendIncrementMinutes;
            }

            set
            {
                _data.ExtendIncrementMinutes = value;
                SetFieldModified(ExtendIncrementMinutesColumnIndex);
            }
        }

        internal bool IsCancelTimeoutAllowed
        {
            get
            {
                return _data.IsCancelTimeoutAllowed.Value;
            }

            set
            {
                _data.IsCancelTimeoutAllowed = value;
                SetFieldModified(IsCancelTimeoutAllowedColumnIndex);
            }
        }

        internal bool IsCancelRebootAllowed
        {
            get
            {
                return _data.IsCancelRebootAllowed.Value;
            }

            set
            {
                _data.IsCancelRebootAllowed = value;
                SetFieldModified(IsCancelRebootAllowedColumnIndex);
            }
        }

        internal int ShutdownDialogSeconds
        {
            get
            {
                return _data.ShutdownDialogSeconds.Value;
            }

            set
            {
                _data.ShutdownDialogSeconds = value;
                SetFieldModified(ShutdownDialogSecondsColumnIndex);
            }
        }

        internal bool IsTemp
        {
            get
            {
                return _data.IsTemp.Value;
            }

            set
            {
                _data.IsTemp = value;
                SetFieldModified(IsTempColumnIndex);
            }
        }

        internal bool IsSystem
        {
            get
            {
                return _data.IsSystem.Value;
            }

            set
            {
                _data.IsSystem = value;
                SetFieldModified(IsSystemColumnIndex);
            }
        }

        internal String CreatorName
        {
            get
            {
                return _data.CreatorName;
            }

            set
            {
                Validation.ValidateNullableParameter(value, "creatorName", CreatorNameLength);
                _data.CreatorName = value;
                SetFieldModified(CreatorNameColumnIndex);
            }
        }

        internal short TargetPowerState
        {
            get
            {
                return _data.TargetPowerState.Value;
            }

            set
            {
                _data.TargetPowerState = value;
                SetFieldModified(TargetPowerStateColumnIndex);
            }
        }

        internal Int32 Id
        {
            get
            {
                return _data.Id.Value;
            }

            set
            {
                _data.Id = value;
                SetFieldModified(IdColumnIndex);
            }
        }

        internal String Name
        {
            get
            {
                return _data.Name;
            }

            set
            {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal String Description
        {
            get
            {
                return _data.Description;
            }

            set
            {
                Validation.ValidateNullableParameter(value, "description", DescriptionLength);
                _data.Description = value;
                SetFieldModified(DescriptionColumnIndex);
            }
        }

        internal Byte[] Version
        {
            get
            {
                return _data.Version;
            }

            set
            {
                _data.Version = value;
            }
        }

        internal const int CreatorNameLength = 256;

        internal const int NameLength = 255;

        internal const int DescriptionLength = 255;

        /// <inheritdoc />
        internal Boolean IsActionTypeModified()
        {
            return GetFieldModified(ActionTypeColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsScheduleTypeModified()
        {
            return GetFieldModified(ScheduleTypeColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsInteractiveCutoffDateTimeModified()
        {
            return GetFieldModified(InteractiveCutoffDateTimeColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsScheduledDateTimeModified()
        {
            return GetFieldModified(ScheduledDateTimeColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsInteractionTypeModified()
        {
            return GetFieldModified(InteractionTypeColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsTimeoutMinutesModified()
        {
            return GetFieldModified(TimeoutMinutesColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsCountDownMinutesModified()
        {
            return GetFieldModified(CountDownMinutesColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIsExtendAllowedModified()
        {
            return GetFieldModified(IsExtendAllowedColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsExtendIncrementMinutesModified()
        {
            return GetFieldModified(ExtendIncrementMinutesColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIsCancelTimeoutAllowedModified()
        {
            return GetFieldModified(IsCancelTimeoutAllowedColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIsCancelRebootAllowedModified()
        {
            return GetFieldModified(IsCancelRebootAllowedColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsShutdownDialogSecondsModified()
        {
            return GetFieldModified(ShutdownDialogSecondsColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIsTempModified()
        {
            return GetFieldModified(IsTempColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIsSystemModified()
        {
            return GetFieldModified(IsSystemColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsCreatorNameModified()
        {
            return GetFieldModified(CreatorNameColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsTargetPowerStateModified()
        {
            return GetFieldModified(TargetPowerStateColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsIdModified()
        {
            return GetFieldModified(IdColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        /// <inheritdoc />
        internal Boolean IsDescriptionModified()
        {
            return GetFieldModified(DescriptionColumnIndex);
        }

        #endregion

        /// <inheritdoc />
        public RebootOptionsPartAccessor() : base(NumberOfColumns)
        {
        }

        /// <inheritdoc />
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.PartId = reader.GetGuid(0);

            _data.ActionType = reader.GetInt16(1);

            _data.ScheduleType = reader.GetInt16(2);

            _data.InteractiveCutoffDateTime = reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3);

            _data.ScheduledDateTime = reader.IsDBNull(4) ? (DateTime?)null : reader.GetDateTime(4);

            _data.InteractionType = reader.GetInt16(5);

            _data.TimeoutMinutes = reader.IsDBNull(6) ? (int?)null : reader.GetInt32(6);

            _data.CountDownMinutes = reader.IsDBNull(7) ? (int?)null : reader.GetInt32(7);

            _data.IsExtendAllowed = reader.GetBoolean(8);

            _data.ExtendIncrementMinutes = reader.IsDBNull(9) ? (int?)null : reader.GetInt32(9);

            _data.IsCancelTimeoutAllowed = reader.GetBoolean(10);

            _data.IsCancelRebootAllowed = reader.GetBoolean(11);

            _data.ShutdownDialogSeconds = reader.GetInt32(12);

            _data.IsTemp = reader.GetBoolean(13);

            _data.IsSystem = reader.GetBoolean(14);

            _data.CreatorName = reader.IsDBNull(15) ? null : reader.GetString(15);

            _data.TargetPowerState = reader.GetInt16(16);

            _data.Id = reader.GetInt32(17);

            _data.Name = reader.GetString(18);

            _data.Description = reader.IsDBNull(19) ? null : reader.GetString(19);

            _data.Version = (Byte[])reader.GetValue(20);
        }

        /// <inheritdoc />
        protected override String[] ValidateNullFields()
        {
            System.Collections.Generic.List<String> nullableFields = new System.Collections.Generic.List<String>();

            if (!_data.PartId.HasValue)
            {
                nullableFields.Add("partId");
            }

            if (!_data.ActionType.HasValue)
            {
                nullableFields.Add("actionType");
            }

            if (!_data.ScheduleType.HasValue)
            {
                nullableFields.Add("scheduleType");
            }

            if (!_data.InteractionType.HasValue)
            {
                nullableFields.Add("interactionType");
            }

            if (!_data.IsExtendAllowed.HasValue)
            {
                nullableFields.Add("isExtendAllowed");
            }

            if (!_data.IsCancelTimeoutAllowed.HasValue)
            {
                nullableFields.Add("isCancelTimeoutAllowed");
            }

            if (!_data.IsCancelRebootAllowed.HasValue)
            {
                nullableFields.Add("isCancelRebootAllowed");
            }

            if (!_data.ShutdownDialogSeconds.HasValue)
            {
                nullableFields.Add("shutdownDialogSeconds");
            }

            if (!_data.IsTemp.HasValue)
            {
                nullableFields.Add("isTemp");
            }

            if (!_data.IsSystem.HasValue)
            {
                nullableFields.Add("isSystem");
            }

            if (!_data.TargetPowerState.HasValue)
            {
                nullableFields.Add("targetPowerState");
            }

            if (_data.Name == null)
            {
                nullableFields.Add("name");
            }

            return nullableFields.ToArray();
        }
    }
}
