namespace MELRERO.Data.Protect.Deployments.StatusUpdates.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class MachineDeploymentStatusUpdateAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;
        private static readonly SqlMetaData[] _metadata = new SqlMetaData[]
        { 
            new SqlMetaData("id", SqlDbType.Int),
            new SqlMetaData("deploymentId", SqlDbType.UniqueIdentifier),
            new SqlMetaData("machineId", SqlDbType.Int),
            new SqlMetaData("code", SqlDbType.Int),
            new SqlMetaData("created", SqlDbType.DateTime),
            new SqlMetaData("message", SqlDbType.NVarChar, -1),
            new SqlMetaData("nativeCode", SqlDbType.Int),
            new SqlMetaData("overallState", SqlDbType.TinyInt),
            new SqlMetaData("sequence", SqlDbType.SmallInt)
        };

        private const int NumberOfColumns = 9;
        private const int IdColumnIndex = 0;
        private const int DeploymentIdColumnIndex = 1;
        private const int MachineIdColumnIndex = 2;
        private const int CodeColumnIndex = 3;
        private const int CreatedColumnIndex = 4;
        private const int MessageColumnIndex = 5;
        private const int NativeCodeColumnIndex = 6;
        private const int OverallStateColumnIndex = 7;
        private const int SequenceColumnIndex = 8;

        /// <summary>
        /// Initializes a new instance of the MachineDeploymentStatusUpdateAccessor class.
        /// </summary>
        public MachineDeploymentStatusUpdateAccessor()
        {
        }

        /// <summary>Gets or sets the Id column value.</summary>        
        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        /// <summary>Gets or sets the DeploymentId column value.</summary>        
        internal global::System.Guid DeploymentId
        {
            get { return _data.DeploymentId.Value; }
            set { _data.DeploymentId = value; }
        }

        /// <summary>Gets or sets the MachineId column value.</summary>        
        internal int MachineId
        {
            get { return _data.MachineId.Value; }
            set { _data.MachineId = value; }
        }

        /// <summary>Gets or sets the Code column value.</summary>        
        internal int Code
        {
            get { return _data.Code.Value; }
            set { _data.Code = value; }
        }

        /// <summary>Gets or sets the Created column value.</summary>        
        internal global::System.DateTime Created
        {
            get { return _data.Created.Value; }
            set { _data.Created = AccessorBase.Normalize(value); }
        }

        /// <summary>Gets or sets the Message column value.</summary>        
        internal string Message
        {
            get { return _data.Message; }
            set { _data.Message = value; }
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

        /// <summary>
        /// Performs the data binding on the supplied SqlDataReader instance.
        /// </summary>
        /// <param name="reader">The reader whose current values should be bound to the accessor.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader is null)
                throw new System.ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.DeploymentId = reader.GetGuid(DeploymentIdColumnIndex);
            _data.MachineId = reader.GetInt32(MachineIdColumnIndex);
            _data.Code = reader.GetInt32(CodeColumnIndex);
            _data.Created = reader.GetDateTime(CreatedColumnIndex);
            _data.Message = reader.IsDBNull(MessageColumnIndex) ? default : reader.GetString(MessageColumnIndex);
            _data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? default(int?) : reader.GetInt32(NativeCodeColumnIndex);
            _data.OverallState = reader.GetByte(OverallStateColumnIndex);
            _data.Sequence = reader.GetInt16(SequenceColumnIndex);
        }

        /// <summary>
        /// Validates that all fields with NOT NULL constraints are non-null.
        /// </summary>
        /// <returns>An array of members that are null.</returns>
        protected override string[] ValidateNullFields()
        {
            var nulls = new List<string>();

            if (!_data.DeploymentId.HasValue)
                nulls.Add("deploymentId");

            if (!_data.MachineId.HasValue)
                nulls.Add("machineId");

            if (!_data.Code.HasValue)
                nulls.Add("code");

            if (!_data.Created.HasValue)
                nulls.Add("created");

            if (!_data.OverallState.HasValue)
                nulls.Add("overallState");

            if (!_data.Sequence.HasValue)
                nulls.Add("sequence");

            return nulls.ToArray();
        }

        /// <summary>
        /// Converts the instance to a SqlDataRecord.
        /// </summary>
        /// <returns>A new SqlDataRecord.</returns>
        internal SqlDataRecord ToSqlDataRecord()
        {
            var ret = new SqlDataRecord(_metadata);

            if (_data.Id.HasValue)
                ret.SetInt32(IdColumnIndex, _data.Id.Value);

            ret.SetGuid(DeploymentIdColumnIndex, _data.DeploymentId.Value);    
            ret.SetInt32(MachineIdColumnIndex, _data.MachineId.Value);    
            ret.SetInt32(CodeColumnIndex, _data.Code.Value);    
            ret.SetDateTime(CreatedColumnIndex, _data.Created.Value);    

            if (_data.Message != null)
                ret.SetString(MessageColumnIndex, _data.Message);

            if (_data.NativeCode.HasValue)
                ret.SetInt32(NativeCodeColumnIndex, _data.NativeCode.Value);

            ret.SetByte(OverallStateColumnIndex, _data.OverallState.Value);    
            ret.SetInt16(SequenceColumnIndex, _data.Sequence.Value);    

            return ret;
        }
                                
        internal struct DataCapsule
        {
            internal int? Id;
            internal global::System.Guid? DeploymentId;
            internal int? MachineId;
            internal int? Code;
            internal global::System.DateTime? Created;
            internal string Message;
            internal global::System.Int32? NativeCode;
            internal byte? OverallState;
            internal short? Sequence;
        } 
    }

    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class MachineDeploymentStatusUpdatePersistManager : PersistManagerBase
    {
        // select object
        private const string SelectObjectQuery = @"SELECT [id], [deploymentId], [machineId], [code], [created], [message], [nativeCode], [overallState], [sequence] FROM [dbo].[MachineDeploymentStatusUpdate] WHERE [id] = @pid";

        // merge query
        private const string BulkMergeQuery = @"[dbo].[MachineDeploymentStatusUpdate_Merge]";
        private const string MergeUpdateStateAndStatisticsAfterRescanQuery = @"[dbo].[UpdateStateAndStatisticsAfterRescan_Merge]";

        /// <summary>
        /// Initializes a new instance of the MachineDeploymentStatusUpdatePersistManager class.
        /// </summary>
        /// <param name="connection"></param>
        internal MachineDeploymentStatusUpdatePersistManager(Connection connection)
            : base(connection)
        { 
        }


        /// <summary>
        /// Creates a full key select command object.
        /// </summary>
        private static SqlCommand CreateSelectObjectCommand(MachineDeploymentStatusUpdateKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                // begin params
                cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;
                // end params
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal void BulkMerge(IEnumerable<MachineDeploymentStatusUpdateAccessor> machineDeploymentStatusUpdate, IEnumerable<PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate)
        {
            if (machineDeploymentStatusUpdate == null)
                throw new ArgumentNullException("machineDeploymentStatusUpdate");
            if (patchDeploymentStatusUpdate == null)
                throw new ArgumentNullException("patchDeploymentStatusUpdate");

            const bool traceSql = false;

            using (var cmd = CreateBulkMergeCommand(machineDeploymentStatusUpdate, patchDeploymentStatusUpdate))
                ExecuteNonQuery(cmd, traceSql);
        }

        internal async System.Threading.Tasks.Task BulkMergeAsync(IEnumerable<MachineDeploymentStatusUpdateAccessor> machineDeploymentStatusUpdate, IEnumerable<PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate, System.Threading.CancellationToken cancellationToken)
        {
            if (machineDeploymentStatusUpdate == null)
                throw new ArgumentNullException("machineDeploymentStatusUpdate");
            if (patchDeploymentStatusUpdate == null)
                throw new ArgumentNullException("patchDeploymentStatusUpdate");

            const bool traceSql = false;

            using (var cmd = CreateBulkMergeCommand(machineDeploymentStatusUpdate, patchDeploymentStatusUpdate))
                await ExecuteNonQueryAsync(cmd, traceSql, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        internal async System.Threading.Tasks.Task MergeUpdateStateAndStatisticsAfterRescanAsync(IEnumerable<MachineDeploymentStatusUpdateAccessor> machineDeploymentStatusUpdate, IEnumerable<PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate, System.Threading.CancellationToken cancellationToken)
        {
            if (machineDeploymentStatusUpdate == null)
                throw new ArgumentNullException("machineDeploymentStatusUpdate");
            if (patchDeploymentStatusUpdate == null)
                throw new ArgumentNullException("patchDeploymentStatusUpdate");

            const bool traceSql = false;

            using (var cmd = CreateMergeUpdateStateAndStatisticsAfterRescanCommand(machineDeploymentStatusUpdate, patchDeploymentStatusUpdate))
                await ExecuteNonQueryAsync(cmd, traceSql, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        private static SqlCommand CreateBulkMergeCommand(IEnumerable<MachineDeploymentStatusUpdateAccessor> machineDeploymentStatusUpdate, IEnumerable<PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(BulkMergeQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                // begin params
                var param0 = cmd.Parameters.Add(new SqlParameter("@pMachineDeploymentStatusUpdate", SqlDbType.Structured) { TypeName = "[dbo].[MachineDeploymentStatusUpdate]" });
                param0.Value = machineDeploymentStatusUpdate.Select(acc => acc.ToSqlDataRecord());
                var param1 = cmd.Parameters.Add(new SqlParameter("@pPatchDeploymentStatusUpdate", SqlDbType.Structured) { TypeName = "[dbo].[PatchDeploymentStatusUpdate]" });
                param1.Value = patchDeploymentStatusUpdate.Any() ? patchDeploymentStatusUpdate.Select(acc => acc.ToSqlDataRecord()) : null;
                // end params
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }


        private static SqlCommand CreateMergeUpdateStateAndStatisticsAfterRescanCommand(IEnumerable<MachineDeploymentStatusUpdateAccessor> machineDeploymentStatusUpdate, IEnumerable<PatchDeploymentStatusUpdateAccessor> patchDeploymentStatusUpdate)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(MergeUpdateStateAndStatisticsAfterRescanQuery);
                cmd.CommandType = CommandType.StoredProcedure;
                // begin params
                var param0 = cmd.Parameters.Add(new SqlParameter("@pMachineDeploymentStatusUpdate", SqlDbType.Structured) { TypeName = "[dbo].[MachineDeploymentStatusUpdate]" });
                param0.Value = machineDeploymentStatusUpdate.Select(acc => acc.ToSqlDataRecord());
                var param1 = cmd.Parameters.Add(new SqlParameter("@pPatchDeploymentStatusUpdate", SqlDbType.Structured) { TypeName = "[dbo].[PatchDeploymentStatusUpdate]" });
                param1.Value = patchDeploymentStatusUpdate.Any() ? patchDeploymentStatusUpdate.Select(acc => acc.ToSqlDataRecord()) : null;
                // end params
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    }
}
