namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using MELRERO.Data.DbAccessLayer;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class ScanItemSummaryAccessor : ReadOnlyAccessorBase
    {
        private const int PspplIDColumnIndex = 0;
        private const int ScanItemIdColumnIndex = 1;
        private const int StatusMessageColumnIndex = 2;
        private const int LanguageColumnIndex = 3;
        private const int ItemTypeColumnIndex = 4;
        private const int ItemInstanceNameColumnIndex = 5;
        private const int SmachIDColumnIndex = 6;
        private const int DeploymentStateColumnIndex = 7;
        private const int InstalledByColumnIndex = 8;
        private const int InstalledOnColumnIndex = 9;
        private const int IsUninstallColumnIndex = 10;

        internal DataCapsule _data;

        public ScanItemSummaryAccessor()
        {
        }

        public int PspplID => _data.PspplID.Value;

        public long ScanItemId => _data.ScanItemId.Value;

        public string StatusMessage => _data.StatusMessage;

        public int? Language => _data.Language;

        public byte? ItemType => _data.ItemType;

        public string ItemInstanceName => _data.ItemInstanceName;

        public int SmachID => _data.SmachID.Value;

        public short? DeploymentState => _data.DeploymentState;

        public string InstalledBy => _data.InstalledBy;

        public DateTime? InstalledOn => _data.InstalledOn;

        public bool? IsUninstall => _data.IsUninstall;

        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            _data.PspplID = reader.GetInt32(PspplIDColumnIndex);
            _data.ScanItemId = reader.GetInt64(ScanItemIdColumnIndex);
            _data.StatusMessage = reader.IsDBNull(StatusMessageColumnIndex) ? null : reader.GetString(StatusMessageColumnIndex);
            _data.Language = reader.IsDBNull(LanguageColumnIndex) ? default(int?) : reader.GetInt32(LanguageColumnIndex);
            _data.ItemType = reader.IsDBNull(ItemTypeColumnIndex) ? default(byte?) : reader.GetByte(ItemTypeColumnIndex);
            _data.ItemInstanceName = reader.IsDBNull(ItemInstanceNameColumnIndex) ? null : reader.GetString(ItemInstanceNameColumnIndex);
            _data.SmachID = reader.GetInt32(SmachIDColumnIndex);
            _data.DeploymentState = reader.IsDBNull(DeploymentStateColumnIndex) ? default(short?) : reader.GetInt16(DeploymentStateColumnIndex);
            _data.InstalledBy = reader.IsDBNull(InstalledByColumnIndex) ? null : reader.GetString(InstalledByColumnIndex);
            _data.InstalledOn = reader.IsDBNull(InstalledOnColumnIndex) ? default(DateTime?) : reader.GetDateTime(InstalledOnColumnIndex);
            _data.IsUninstall = reader.IsDBNull(IsUninstallColumnIndex) ? default(bool?) : reader.GetBoolean(IsUninstallColumnIndex);
        }

        internal struct DataCapsule
        {
            public int? PspplID;
            public long? ScanItemId;
            public string StatusMessage;
            public int? Language;
            public byte? ItemType;
            public string ItemInstanceName;
            public int? SmachID;
            public short? DeploymentState;
            public string InstalledBy;
            public DateTime? InstalledOn;
            public bool? IsUninstall;
        }
    }
}
