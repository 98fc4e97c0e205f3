namespace MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentStatusUpdateAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;
        private static readonly SqlMetaData[] _metadata = new SqlMetaData[]
        { 
            new SqlMetaData("deploymentUid", SqlDbType.UniqueIdentifier),
            new SqlMetaData("individualPatchDeploymentId", SqlDbType.BigInt),
            new SqlMetaData("installStart", SqlDbType.DateTime),
            new SqlMetaData("installEnd", SqlDbType.DateTime),
            new SqlMetaData("machineId", SqlDbType.Int),
            new SqlMetaData("nativeCode", SqlDbType.Int),
            new SqlMetaData("overallState", SqlDbType.TinyInt),
            new SqlMetaData("sequence", SqlDbType.SmallInt),
            new SqlMetaData("status", SqlDbType.SmallInt),
            new SqlMetaData("statusDate", SqlDbType.DateTime)
        };

        private const int NumberOfColumns = 10;
        private const int DeploymentUidColumnIndex = 0;
        private const int IndividualPatchDeploymentIdColumnIndex = 1;
        private const int InstallStartColumnIndex = 2;
        private const int InstallEndColumnIndex = 3;
        private const int MachineIdColumnIndex = 4;
        private const int NativeCodeColumnIndex = 5;
        private const int OverallStateColumnIndex = 6;
        private const int SequenceColumnIndex = 7;
        private const int StatusColumnIndex = 8;
        private const int StatusDateColumnIndex = 9;

        /// <summary>
        /// Initializes a new instance of the PatchDeploymentStatusUpdateAccessor class.
        /// </summary>
        public PatchDeploymentStatusUpdateAccessor()
        {
        }

        /// <summary>Gets or sets the DeploymentUid column value.</summary>        
        internal global::System.Guid DeploymentUid
        {
            get { return _data.DeploymentUid.Value; }
            set { _data.DeploymentUid = value; }
        }

        /// <summary>Gets or sets the IndividualPatchDeploymentId column value.</summary>        
        internal global::System.Int64? IndividualPatchDeploymentId
        {
            get { return _data.IndividualPatchDeploymentId; }
            set { _data.IndividualPatchDeploymentId = value; }
        }

        /// <summary>Gets or sets the InstallStart column value.</summary>        
        internal global::System.DateTime? InstallStart
        {
            get { return _data.InstallStart; }
            set { _data.InstallStart = AccessorBase.Normalize(value); }
        }

        /// <summary>Gets or sets the InstallEnd column value.</summary>        
        internal global::System.DateTime? InstallEnd
        {
            get { return _data.InstallEnd; }
            set { _data.InstallEnd = AccessorBase.Normalize(value); }
        }

        /// <summary>Gets or sets the MachineId column value.</summary>        
        internal global::System.Int32? MachineId
        {
            get { return _data.MachineId; }
            set { _data.MachineId = value; }
        }

        /// <summary>Gets or sets the NativeCode column value.</summary>        
        internal global::System.Int32? NativeCode
        {
            get { return _data.NativeCode; }
            set { _data.NativeCode = value; }
        }

        /// <summary>Gets or sets the OverallState column value.</summary>        
        internal byte OverallState
        {
            get { return _data.OverallState.Value; }
            set { _data.OverallState = value; }
        }

        /// <summary>Gets or sets the Sequence column value.</summary>        
        internal short Sequence
        {
            get { return _data.Sequence.Value; }
            set { _data.Sequence = value; }
        }

        /// <summary>Gets or sets the Status column value.</summary>        
        internal short Status
        {
            get { return _data.Status.Value; }
            set { _data.Status = value; }
        }

        /// <summary>Gets or sets the StatusDate column value.</summary>        
        internal global::System.DateTime StatusDate
        {
            get { return _data.StatusDate.Value; }
            set { _data.StatusDate = AccessorBase.Normalize(value); }
        }

        /// <summary>
        /// Performs the data binding on the supplied SqlDataReader instance.
        /// </summary>
        /// <param name="reader">The reader whose current values should be bound to the accessor.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
                throw new System.ArgumentNullException("reader");

            _data.DeploymentUid = reader.GetGuid(DeploymentUidColumnIndex);
            _data.IndividualPatchDeploymentId = reader.IsDBNull(IndividualPatchDeploymentIdColumnIndex) ? default(long?) : reader.GetInt64(IndividualPatchDeploymentIdColumnIndex);
            _data.InstallStart = reader.IsDBNull(InstallStartColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(InstallStartColumnIndex);
            _data.InstallEnd = reader.IsDBNull(InstallEndColumnIndex) ? default(System.DateTime?) : reader.GetDateTime(InstallEndColumnIndex);
            _data.MachineId = reader.IsDBNull(MachineIdColumnIndex) ? default(int?) : reader.GetInt32(MachineIdColumnIndex);
            _data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? default(int?) : reader.GetInt32(NativeCodeColumnIndex);
            _data.OverallState = reader.GetByte(OverallStateColumnIndex);
            _data.Sequence = reader.GetInt16(SequenceColumnIndex);
            _data.Status = reader.GetInt16(StatusColumnIndex);
            _data.StatusDate = reader.GetDateTime(StatusDateColumnIndex);
        }

        /// <summary>
        /// Validates that all fields with NOT NULL constraints are non-null.
        /// </summary>
        /// <returns>An array of members that are null.</returns>
        protected override string[] ValidateNullFields()
        {
            var nulls = new List<string>();

            if (!_data.DeploymentUid.HasValue)
                nulls.Add("deploymentUid");

            if (!_data.OverallState.HasValue)
                nulls.Add("overallState");

            if (!_data.Sequence.HasValue)
                nulls.Add("sequence");

            if (!_data.Status.HasValue)
                nulls.Add("status");

            if (!_data.StatusDate.HasValue)
                nulls.Add("statusDate");

            return nulls.ToArray();
        }

        /// <summary>
        /// Converts the instance to a SqlDataRecord.
        /// </summary>
        /// <returns>A new SqlDataRecord.</returns>
        internal SqlDataRecord ToSqlDataRecord()
        {
            var ret = new SqlDataRecord(_metadata);

            ret.SetGuid(DeploymentUidColumnIndex, _data.DeploymentUid.Value);    

            if (_data.IndividualPatchDeploymentId.HasValue)
                ret.SetInt64(IndividualPatchDeploymentIdColumnIndex, _data.IndividualPatchDeploymentId.Value);

            if (_data.InstallStart.HasValue)
                ret.SetDateTime(InstallStartColumnIndex, _data.InstallStart.Value);

            if (_data.InstallEnd.HasValue)
                ret.SetDateTime(InstallEndColumnIndex, _data.InstallEnd.Value);

            if (_data.MachineId.HasValue)
                ret.SetInt32(MachineIdColumnIndex, _data.MachineId.Value);

            if (_data.NativeCode.HasValue)
                ret.SetInt32(NativeCodeColumnIndex, _data.NativeCode.Value);

            ret.SetByte(OverallStateColumnIndex, _data.OverallState.Value);    
            ret.SetInt16(SequenceColumnIndex, _data.Sequence.Value);    
            ret.SetInt16(StatusColumnIndex, _data.Status.Value);    
            ret.SetDateTime(StatusDateColumnIndex, _data.StatusDate.Value);    

            return ret;
        }
                                
        internal struct DataCapsule
        {
            internal global::System.Guid? DeploymentUid;
            internal global::System.Int64? IndividualPatchDeploymentId;
            internal global::System.DateTime? InstallStart;
            internal global::System.DateTime? InstallEnd;
            internal global::System.Int32? MachineId;
            internal global::System.Int32? NativeCode;
            internal byte? OverallState;
            internal short? Sequence;
            internal short? Status;
            internal global::System.DateTime? StatusDate;
        } 
    }
}
