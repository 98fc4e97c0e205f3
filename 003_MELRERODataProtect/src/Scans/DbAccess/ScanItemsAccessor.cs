using System;

namespace MELRERO.Data.Protect.Scans.DbAccess {
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanItemsAccessor : MELRERO.Data.DbAccessLayer.MutableAccessorBase {
        internal struct DataCapsule {
            internal System.Nullable<long> ItemID;
            internal System.Nullable<int> ItempspplID;
            internal System.Nullable<byte> ItemType;
            internal System.Nullable<int> ItemMachineID;
            internal string StatusMessage;
            internal System.Nullable<short> StatusMessageId;
            internal string ItemInstanceName;
            internal System.Nullable<int> ItemspplID;
            internal string ExpectedTrace;
            internal string ActualTrace;
            internal System.Nullable<int> PatchTraceId;
            internal System.Nullable<int> Language;
            internal System.Nullable<System.DateTime> InstalledOn;
            internal string InstalledBy;
            internal System.Nullable<short> EvidenceRule;
            internal System.Nullable<short> InstallState;
        }

        internal DataCapsule _data;
        private const int NumberOfColumns = 16;
        private const int ItemIDColumnIndex = 0;
        private const int ItempspplIDColumnIndex = 1;
        private const int ItemTypeColumnIndex = 2;
        private const int ItemMachineIDColumnIndex = 3;
        private const int StatusMessageColumnIndex = 4;
        private const int StatusMessageIdColumnIndex = 5;
        private const int ItemInstanceNameColumnIndex = 6;
        private const int ItemspplIDColumnIndex = 7;
        private const int ExpectedTraceColumnIndex = 8;
        private const int ActualTraceColumnIndex = 9;
        private const int PatchTraceIdColumnIndex = 10;
        private const int LanguageColumnIndex = 11;
        private const int InstalledOnColumnIndex = 12;
        private const int InstalledByColumnIndex = 13;
        private const int EvidenceRuleColumnIndex = 14;
        private const int InstallStateColumnIndex = 15;
        internal const int ItemInstanceNameLength = 255;
        internal const int ExpectedTraceLength = 43;
        internal const int ActualTraceLength = 43;
        internal const int InstalledByLength = 256;
        private static Microsoft.SqlServer.Server.SqlMetaData[] _metadata = new Microsoft.SqlServer.Server.SqlMetaData[]{
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itemID",
              System.Data.SqlDbType.BigInt),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itempspplID",
              System.Data.SqlDbType.Int),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itemType",
              System.Data.SqlDbType.TinyInt),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itemMachineID",
              System.Data.SqlDbType.Int),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "statusMessage",
              System.Data.SqlDbType.NVarChar,
              -1),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "statusMessageId",
              System.Data.SqlDbType.SmallInt),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itemInstanceName",
              System.Data.SqlDbType.NVarChar,
              ItemInstanceNameLength),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "itemspplID",
              System.Data.SqlDbType.Int),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "expectedTrace",
              System.Data.SqlDbType.NVarChar,
              ExpectedTraceLength),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "actualTrace",
              System.Data.SqlDbType.NVarChar,
              ActualTraceLength),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "patchTraceId",
              System.Data.SqlDbType.Int),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "language",
              System.Data.SqlDbType.Int),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "installedOn",
              System.Data.SqlDbType.DateTime),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "installedBy",
              System.Data.SqlDbType.NVarChar,
              InstalledByLength),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "evidenceRule",
              System.Data.SqlDbType.SmallInt),
            new Microsoft.SqlServer.Server.SqlMetaData(
              "installState",
              System.Data.SqlDbType.SmallInt)
          };
        /// <summary>Initializes a new <c>ScanItemsAccessor</c> instance.</summary>
        public ScanItemsAccessor() {
            // Deliberately left empty.
        }

        /// <summary>Gets or sets the Row's itemID for a record in the database.</summary>
        internal long ItemID {
            get {
                return ((long)(_data.ItemID.Value));
            }
            set {
                _data.ItemID = new System.Nullable<long>(((long)(value)));
            }
        }

        /// <summary>Gets or sets the Row's itempspplID for a record in the database.</summary>
        internal int ItempspplID {
            get {
                return ((int)(_data.ItempspplID.Value));
            }
            set {
                _data.ItempspplID = new System.Nullable<int>(((int)(value)));
            }
        }
        internal System.Nullable<byte> ItemType {
            get {
                return (_data.ItemType);
            }
            set {
                _data.ItemType = value;
            }
        }

        /// <summary>Gets or sets the Row's itemMachineID for a record in the database.</summary>
        internal int ItemMachineID {
            get {
                return ((int)(_data.ItemMachineID.Value));
            }
            set {
                _data.ItemMachineID = new System.Nullable<int>(((int)(value)));
            }
        }
        internal string StatusMessage {
            get {
                return (_data.StatusMessage);
            }
            set {
                _data.StatusMessage = value;
            }
        }
        internal System.Nullable<short> StatusMessageId {
            get {
                return (_data.StatusMessageId);
            }
            set {
                _data.StatusMessageId = value;
            }
        }
        internal string ItemInstanceName {
            get {
                return (_data.ItemInstanceName);
            }
            set {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter<string>(value, "itemInstanceName", ItemInstanceNameLength);
                _data.ItemInstanceName = value;
            }
        }
        internal System.Nullable<int> ItemspplID {
            get {
                return (_data.ItemspplID);
            }
            set {
                _data.ItemspplID = value;
            }
        }
        internal string ExpectedTrace {
            get {
                return (_data.ExpectedTrace);
            }
            set {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter<string>(value, "expectedTrace", ExpectedTraceLength);
                _data.ExpectedTrace = value;
            }
        }
        internal string ActualTrace {
            get {
                return (_data.ActualTrace);
            }
            set {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter<string>(value, "actualTrace", ActualTraceLength);
                _data.ActualTrace = value;
            }
        }
        internal System.Nullable<int> PatchTraceId {
            get {
                return (_data.PatchTraceId);
            }
            set {
                _data.PatchTraceId = value;
            }
        }
        internal System.Nullable<int> Language {
            get {
                return (_data.Language);
            }
            set {
                _data.Language = value;
            }
        }
        internal System.Nullable<System.DateTime> InstalledOn {
            get {
                return (_data.InstalledOn);
            }
            set {
                _data.InstalledOn = MELRERO.Data.DbAccessLayer.AccessorBase.Normalize(value);
            }
        }
        internal string InstalledBy {
            get {
                return (_data.InstalledBy);
            }
            set {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter<string>(value, "installedBy", InstalledByLength);
                _data.InstalledBy = value;
            }
        }
        internal System.Nullable<short> EvidenceRule {
            get {
                return (_data.EvidenceRule);
            }
            set {
                _data.EvidenceRule = value;
            }
        }
        internal System.Nullable<short> InstallState {
            get {
                return (_data.InstallState);
            }
            set {
                _data.InstallState = value;
            }
        }

        /// <summary>Bind the current data reader row to the current instance.</summary>
        /// <param name="reader">The data reader to bind from.</param>
        /// <exception cref="System.ArgumentNullException">
        ///   <paramref name="reader" /> is <see langword="null" />.</exception>
        protected override void Bind(System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) {
                throw new ArgumentNullException("reader");
            }

            _data.ItemID = new System.Nullable<long>(reader.GetInt64(0));
            _data.ItempspplID = new System.Nullable<int>(reader.GetInt32(1));
            _data.ItemType = reader.IsDBNull(2) ? default(byte?) : reader.GetByte(2);
            _data.ItemMachineID = new System.Nullable<int>(reader.GetInt32(3));
            _data.StatusMessage = reader.IsDBNull(4) ? null : reader.GetString(4);
            _data.StatusMessageId = reader.IsDBNull(5) ? default(short?) : reader.GetInt16(5);
            _data.ItemInstanceName = reader.IsDBNull(6) ? null : reader.GetString(6);
            _data.ItemspplID = reader.IsDBNull(7) ? default(int?) : reader.GetInt32(7);
            _data.ExpectedTrace = reader.IsDBNull(8) ? null : reader.GetString(8);
            _data.ActualTrace = reader.IsDBNull(9) ? null : reader.GetString(9);
            _data.PatchTraceId = reader.IsDBNull(PatchTraceIdColumnIndex) ? default(int?) : reader.GetInt32(PatchTraceIdColumnIndex);
            _data.Language = reader.IsDBNull(LanguageColumnIndex) ? default(int?) : reader.GetInt32(LanguageColumnIndex);
            _data.InstalledOn = reader.IsDBNull(InstalledOnColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(InstalledOnColumnIndex);
            _data.InstalledBy = reader.IsDBNull(InstalledByColumnIndex) ? null : reader.GetString(InstalledByColumnIndex);
            _data.EvidenceRule = reader.IsDBNull(EvidenceRuleColumnIndex) ? default(short?) : reader.GetInt16(EvidenceRuleColumnIndex);
            _data.InstallState = reader.IsDBNull(InstallStateColumnIndex) ? default(short?) : reader.GetInt16(InstallStateColumnIndex);
        }

        /// <summary>Validates the current instance against known constraints on fields which cannot be <see langword="null" />.</summary>
        /// <returns>The names of the non-nullable fields that have no value.</returns>
        protected override string[] ValidateNullFields() {
            // Validate that non-nullable fields have a value.
            var errors = new System.Collections.Generic.List<string>();
            if (!_data.ItempspplID.HasValue) {
                errors.Add("itempspplID");
            }

            if (!_data.ItemMachineID.HasValue) {
                errors.Add("itemMachineID");
            }

            return errors.ToArray();
        }

        /// <summary>Converts the current instance to a <see cref="Microsoft.SqlServer.Server.SqlDataRecord" />.</summary>
        /// <returns>The corresponding <c>SqlDataRecord</c> instance.</returns>
        internal Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord() {
            // Specify the common metadata shared by all instances.
            var record = new Microsoft.SqlServer.Server.SqlDataRecord(_metadata);
            if (_data.ItemID.HasValue) {
                record.SetInt64(ItemIDColumnIndex, _data.ItemID.Value);
            }

            System.Diagnostics.Debug.Assert(_data.ItempspplID.HasValue);
            record.SetInt32(ItempspplIDColumnIndex, _data.ItempspplID.Value);
            if (_data.ItemType.HasValue) {
                record.SetByte(ItemTypeColumnIndex, _data.ItemType.Value);
            }

            System.Diagnostics.Debug.Assert(_data.ItemMachineID.HasValue);
            record.SetInt32(ItemMachineIDColumnIndex, _data.ItemMachineID.Value);
            if (_data.StatusMessage != null) {
                record.SetString(StatusMessageColumnIndex, _data.StatusMessage);
            }

            if (_data.StatusMessageId.HasValue) {
                record.SetInt16(StatusMessageIdColumnIndex, _data.StatusMessageId.Value);
            }

            if (_data.ItemInstanceName != null) {
                record.SetString(ItemInstanceNameColumnIndex, _data.ItemInstanceName);
            }

            if (_data.ItemspplID.HasValue) {
                record.SetInt32(ItemspplIDColumnIndex, _data.ItemspplID.Value);
            }

            if (_data.ExpectedTrace != null) {
                record.SetString(ExpectedTraceColumnIndex, _data.ExpectedTrace);
            }

            if (_data.ActualTrace != null) {
                record.SetString(ActualTraceColumnIndex, _data.ActualTrace);
            }

            if (_data.PatchTraceId.HasValue) {
                record.SetInt32(PatchTraceIdColumnIndex, _data.PatchTraceId.Value);
            }

            if (_data.Language.HasValue) {
                record.SetInt32(LanguageColumnIndex, _data.Language.Value);
            }

            if (_data.InstalledOn.HasValue) {
                record.SetDateTime(InstalledOnColumnIndex, _data.InstalledOn.Value);
            }

            if (_data.InstalledBy != null) {
                record.SetString(InstalledByColumnIndex, _data.InstalledBy);
            }

            if (_data.EvidenceRule.HasValue) {
                record.SetInt16(EvidenceRuleColumnIndex, _data.EvidenceRule.Value);
            }

            if (_data.InstallState.HasValue) {
                record.SetInt16(InstallStateColumnIndex, _data.InstallState.Value);
            }

            return record;
        }
    }
}
