namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    using System.Data.SqlClient;
    using MELRERO.Data.DbAccessLayer;

    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentHistoryItemAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;
        private const int IdColumnIndex = 0;
        private const int MachineNameColumnIndex = 1;
        private const int TargetPathColumnIndex = 2;
        private const int PatchBulletinIdColumnIndex = 3;
        private const int PatchQNumbersColumnIndex = 4;
        private const int PatchUidColumnIndex = 5;
        private const int ProdNameColumnIndex = 6;
        private const int DeployStatusColumnIndex = 7;
        private const int InstallStartColumnIndex = 8;
        private const int InstallEndColumnIndex = 9;
        private const int ScheduledTimeColumnIndex = 10;
        private const int NativeCodeColumnIndex = 11;
        private const int StatusTimeColumnIndex = 12;
        private const int OverallStateColumnIndex = 13;
        private const int DeployTimeColumnIndex = 14;

        /// <summary>
        /// Initializes a new instance of the DeploymentHistoryItemAccessor class.
        /// </summary>
        public DeploymentHistoryItemAccessor()
        {
        }

        /// <summary>Gets the Id column value.</summary>        
        internal long Id
        {
            get { return _data.Id.Value; }
        }

        /// <summary>Gets the MachineName column value.</summary>        
        internal string MachineName
        {
            get { return _data.MachineName; }
        }

        /// <summary>Gets the TargetPath column value.</summary>        
        internal string TargetPath
        {
            get { return _data.TargetPath; }
        }

        /// <summary>Gets the PatchBulletinId column value.</summary>        
        internal string PatchBulletinId
        {
            get { return _data.PatchBulletinId; }
        }

        /// <summary>Gets the PatchQNumbers column value.</summary>        
        internal string PatchQNumbers
        {
            get { return _data.PatchQNumbers; }
        }

        /// <summary>Gets the PatchUid column value.</summary>        
        internal global::System.Guid? PatchUid
        {
            get { return _data.PatchUid; }
        }

        /// <summary>Gets the ProdName column value.</summary>        
        internal string ProdName
        {
            get { return _data.ProdName; }
        }

        /// <summary>Gets the DeployStatus column value.</summary>        
        internal short DeployStatus
        {
            get { return _data.DeployStatus.Value; }
        }

        /// <summary>Gets the InstallStart column value.</summary>        
        internal global::System.DateTime? InstallStart
        {
            get { return _data.InstallStart; }
        }

        /// <summary>Gets the InstallEnd column value.</summary>        
        internal global::System.DateTime? InstallEnd
        {
            get { return _data.InstallEnd; }
        }

        /// <summary>Gets the ScheduledTime column value.</summary>        
        internal global::System.DateTime? ScheduledTime
        {
            get { return _data.ScheduledTime; }
        }

        /// <summary>Gets the NativeCode column value.</summary>        
        internal global::System.Int32? NativeCode
        {
            get { return _data.NativeCode; }
        }

        /// <summary>Gets the StatusTime column value.</summary>        
        internal global::System.DateTime? StatusTime
        {
            get { return _data.StatusTime; }
        }

        /// <summary>Gets the OverallState column value.</summary>        
        internal byte OverallState
        {
            get { return _data.OverallState.Value; }
        }

        /// <summary>Gets the DeployTime column value.</summary>        
        internal global::System.DateTime DeployTime
        {
            get { return _data.DeployTime.Value; }
        }

        /// <summary>
        /// Performs the data binding on the supplied SqlDataReader instance.
        /// </summary>
        /// <param name="reader">The reader whose current values should be bound to the accessor.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
                throw new System.ArgumentNullException("reader");

            _data.Id = reader.GetInt64(IdColumnIndex);
            _data.MachineName = reader.IsDBNull(MachineNameColumnIndex) ? default : reader.GetString(MachineNameColumnIndex);
            _data.TargetPath = reader.IsDBNull(TargetPathColumnIndex) ? default : reader.GetString(TargetPathColumnIndex);
            _data.PatchBulletinId = reader.GetString(PatchBulletinIdColumnIndex);
            _data.PatchQNumbers = reader.GetString(PatchQNumbersColumnIndex);
            _data.PatchUid = reader.IsDBNull(PatchUidColumnIndex) ? default(System.Guid?) : reader.GetGuid(PatchUidColumnIndex);
            _data.ProdName = reader.GetString(ProdNameColumnIndex);
            _data.DeployStatus = reader.GetInt16(DeployStatusColumnIndex);
            _data.InstallStart = reader.IsDBNull(InstallStartColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(InstallStartColumnIndex);
            _data.InstallEnd = reader.IsDBNull(InstallEndColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(InstallEndColumnIndex);
            _data.ScheduledTime = reader.IsDBNull(ScheduledTimeColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(ScheduledTimeColumnIndex);
            _data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? default(int?) : reader.GetInt32(NativeCodeColumnIndex);
            _data.StatusTime = reader.IsDBNull(StatusTimeColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(StatusTimeColumnIndex);
            _data.OverallState = reader.GetByte(OverallStateColumnIndex);
            _data.DeployTime = reader.GetDateTime(DeployTimeColumnIndex);
        }

        internal struct DataCapsule
        {
            internal long? Id;
            internal string MachineName;
            internal string TargetPath;
            internal string PatchBulletinId;
            internal string PatchQNumbers;
            internal global::System.Guid? PatchUid;
            internal string ProdName;
            internal short? DeployStatus;
            internal global::System.DateTime? InstallStart;
            internal global::System.DateTime? InstallEnd;
            internal global::System.DateTime? ScheduledTime;
            internal global::System.Int32? NativeCode;
            internal global::System.DateTime? StatusTime;
            internal byte? OverallState;
            internal global::System.DateTime? DeployTime;
        } 
    }
}
