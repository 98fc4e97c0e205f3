using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using DbCommandFactory = MELRERO.Data.DbAccessLayer.DbCommandFactory;
using Validation = MELRERO.Data.DbAccessLayer.Validation;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.DistributionServers.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34506.0")]
    internal sealed class RelayServerKey : KeyBase
    {
        private readonly int _relayID;
        
        internal RelayServerKey(int relayID)
        {
            _relayID = relayID;
        }

        internal int RelayID
        {
            get { return _relayID; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RelayID='{0}'", _relayID);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34506.0")]
    internal sealed class RelayServerAccessor : AccessorBase
    {
        internal DataCapsule _data;
        private const int NumberOfColumns = 9;

        private const int RelayIDColumnIndex = 0;
        private const int RelayNameColumnIndex = 1;
        private const int RelayConsolePathColumnIndex = 2;
        private const int RelayClientTypeColumnIndex = 3;
        private const int RelayClientPathColumnIndex = 4;
        private const int RelayClientSSLColumnIndex = 5;
        private const int RelayClientHttpPortColumnIndex = 6;
        private const int VersionColumnIndex = 7;
        private const int AutoSyncColumnIndex = 8;

        internal const int RelayNameLength = 100;
        internal const int RelayConsolePathLength = 4000;
        internal const int RelayClientPathLength = 4000;

        public RelayServerAccessor()
            : base(NumberOfColumns)
        {
        }

        internal struct DataCapsule
        {
            internal int? RelayID;
            internal string RelayName;
            internal string RelayConsolePath;
            internal byte? RelayClientType;
            internal string RelayClientPath;
            internal bool? RelayClientSSL;
            internal int? RelayClientHttpPort;
            internal byte[] Version;
            internal bool? AutoSync;
        }

        // Properties
        internal int RelayID
        {
            get { return _data.RelayID.Value; }
            set { _data.RelayID = value; }
        }

        internal string RelayName
        {
            get { return _data.RelayName; }
            set
            {
                Validation.ValidateParameter(value, "relayName", RelayNameLength);
                _data.RelayName = value;
                SetFieldModified(RelayNameColumnIndex);
            }
        }

        internal string RelayConsolePath
        {
            get { return _data.RelayConsolePath; }
            set
            {
                Validation.ValidateNullableParameter(value, "relayConsolePath", RelayConsolePathLength);
                _data.RelayConsolePath = value;
                SetFieldModified(RelayConsolePathColumnIndex);
            }
        }

        internal byte RelayClientType
        {
            get { return _data.RelayClientType.Value; }
            set { _data.RelayClientType = value; SetFieldModified(RelayClientTypeColumnIndex); }
        }

        internal string RelayClientPath
        {
            get { return _data.RelayClientPath; }
            set
            {
                Validation.ValidateNullableParameter(value, "relayClientPath", RelayClientPathLength);
                _data.RelayClientPath = value;
                SetFieldModified(RelayClientPathColumnIndex);
            }
        }

        internal bool RelayClientSSL
        {
            get { return _data.RelayClientSSL.Value; }
            set { _data.RelayClientSSL = value; SetFieldModified(RelayClientSSLColumnIndex); }
        }

        internal int? RelayClientHttpPort
        {
            get { return _data.RelayClientHttpPort; }
            set
            {
                _data.RelayClientHttpPort = value;
                SetFieldModified(RelayClientHttpPortColumnIndex);
            }
        }

        internal byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        internal bool AutoSync
        {
            get { return _data.AutoSync.Value; }
            set { _data.AutoSync = value; SetFieldModified(AutoSyncColumnIndex);  }
        }

        // Methods
        internal bool IsRelayNameModified()
        {
            return GetFieldModified(RelayNameColumnIndex);
        }

        internal bool IsRelayConsolePathModified()
        {
            return GetFieldModified(RelayConsolePathColumnIndex);
        }

        internal bool IsRelayClientTypeModified()
        {
            return GetFieldModified(RelayClientTypeColumnIndex);
        }

        internal bool IsRelayClientPathModified()
        {
            return GetFieldModified(RelayClientPathColumnIndex);
        }

        internal bool IsRelayClientSSLModified()
        {
            return GetFieldModified(RelayClientSSLColumnIndex);
        }

        internal bool IsRelayClientHttpPortModified()
        {
            return GetFieldModified(RelayClientHttpPortColumnIndex);
        }

        internal bool IsAutoSyncModified()
        {
            return GetFieldModified(AutoSyncColumnIndex);
        }

        // Implementation

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.RelayID = reader.GetInt32(RelayIDColumnIndex);
            _data.RelayName = reader.GetString(RelayNameColumnIndex);
            _data.RelayConsolePath = !reader.IsDBNull(RelayConsolePathColumnIndex)
                ? reader.GetString(RelayConsolePathColumnIndex)
                : null;
            _data.RelayClientType = reader.GetByte(RelayClientTypeColumnIndex);
            _data.RelayClientPath = !reader.IsDBNull(RelayClientPathColumnIndex)
                ? reader.GetString(RelayClientPathColumnIndex)
                : null;
            _data.RelayClientSSL = reader.GetBoolean(RelayClientSSLColumnIndex);
            _data.RelayClientHttpPort = !reader.IsDBNull(RelayClientHttpPortColumnIndex) ? (int?) reader.GetInt32(RelayClientHttpPortColumnIndex) : null;
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
            _data.AutoSync = reader.GetBoolean(AutoSyncColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var list = new List<string>();
            if (_data.RelayName == null)
                list.Add("relayName");
            if (_data.RelayClientType == null)
                list.Add("relayClientType");
            if (_data.RelayClientSSL == null)
                list.Add("relayClientSSL");
            if (_data.AutoSync == null)
                list.Add("autoSync");
            return list.ToArray();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34506.0")]
    internal sealed class RelayServerPersistManager : PersistManagerBase
    {
        // Query/Stored Procedure Templates
        private const string TableName = "[dbo].[RelayServer]";
        private const string SelectObjectQuery = "SELECT [relayID], [relayName], [relayConsolePath], [relayClientType], [relayClientPath], " +
                                                  "[relayClientSSL], [relayClientHttpPort], [version], [autoSync] FROM " + TableName + " WHERE [relayID] = @prelayID";
        private const string InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8)); INSERT INTO " + TableName + " ( [relayName], [relayConsolePath], [relayClientType], [relayClientPath], [relayClientSSL], [relayClientHttpPort], [autoSync] )" +
                                                  " OUTPUT INSERTED.[version] INTO @t VALUES ( @prelayName, @prelayConsolePath, @prelayClientType, @prelayClientPath, @prelayClientSSL, @prelayClientHttpPort, @pautoSync ); " +
                                                  "SELECT @pversion = ver FROM @t; SELECT @prelayID = SCOPE_IDENTITY();";

        //Select all servers
        private const string SelectAllServersQuery = "SELECT [relayID], [relayName], [relayConsolePath], [relayClientType], [relayClientPath], " +
            "[relayClientSSL], [relayClientHttpPort], [version], [autoSync] FROM " + TableName;

        internal RelayServerPersistManager(Connection connection) : base(connection)
        {
        }

        internal async Task<RelayServerAccessor> SelectObjectAsync(RelayServerKey key, CancellationToken cancellationToken)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            using (var cmd = CreateSelectObjectCommand(key))
            {
                return await PopulateObjectAsync<RelayServerAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }
        private static SqlCommand CreateSelectObjectCommand(RelayServerKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@prelayID", SqlDbType.Int).Value = key.RelayID;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;				
            }
        }

        internal async Task<RelayServerAccessor> InsertObjectAsync(RelayServerAccessor accessor, CancellationToken cancellationToken)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");
            PrepareInsert(accessor);
            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.RelayID = (int)cmd.Parameters["@prelayID"].Value;
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;																	
            }
            PostInsertUpdate(accessor);
            return accessor;
        }
        private static SqlCommand CreateInsertObjectCommand(RelayServerAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                SqlParameter currentParameter;
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@prelayID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@prelayName", SqlDbType.NVarChar, RelayServerAccessor.RelayNameLength).Value = accessor._data.RelayName;
                currentParameter = cmd.Parameters.Add("@prelayConsolePath", SqlDbType.NVarChar, RelayServerAccessor.RelayConsolePathLength);
                currentParameter.Value = accessor._data.RelayConsolePath ?? (object) DBNull.Value;
                cmd.Parameters.Add("@prelayClientType", SqlDbType.TinyInt).Value = accessor._data.RelayClientType;
                currentParameter = cmd.Parameters.Add("@prelayClientPath", SqlDbType.NVarChar, RelayServerAccessor.RelayClientPathLength);
                currentParameter.Value = accessor._data.RelayClientPath ?? (object) DBNull.Value;
                cmd.Parameters.Add("@prelayClientSSL", SqlDbType.Bit).Value = accessor._data.RelayClientSSL;
                currentParameter = cmd.Parameters.Add("@prelayClientHttpPort", SqlDbType.Int);
                currentParameter.Value = accessor._data.RelayClientHttpPort ?? (object) DBNull.Value;
                cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pautoSync", SqlDbType.Bit).Value = accessor._data.AutoSync;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;				
            }
        }

        internal async Task<RelayServerAccessor> UpdateObjectAsync(RelayServerKey key, RelayServerAccessor accessor, CancellationToken cancellationToken)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (accessor == null)
                throw new ArgumentNullException("accessor");
            using (var cmd = CreateUpdateObjectCommand(key, accessor))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
                accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
            }
            PostInsertUpdate(accessor);
            return accessor;
        }
        private static SqlCommand CreateUpdateObjectCommand(RelayServerKey key, RelayServerAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                SqlParameter currentParameter;
                cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, 
                    _columnNames, 7));
                cmd.CommandType = CommandType.Text;

                if (accessor.IsRelayNameModified())
                {
                    cmd.Parameters.Add("@prelayName", SqlDbType.NVarChar, RelayServerAccessor.RelayNameLength).Value = accessor._data.RelayName;
                }

                if (accessor.IsRelayConsolePathModified())
                {
                    currentParameter = cmd.Parameters.Add("@prelayConsolePath", SqlDbType.NVarChar, RelayServerAccessor.RelayConsolePathLength);
                    currentParameter.Value = accessor._data.RelayConsolePath ?? (object) DBNull.Value;
                }

                if (accessor.IsRelayClientTypeModified())
                {
                    cmd.Parameters.Add("@prelayClientType", SqlDbType.TinyInt).Value = accessor._data.RelayClientType;
                }

                if (accessor.IsRelayClientPathModified())
                {
                    currentParameter = cmd.Parameters.Add("@prelayClientPath", SqlDbType.NVarChar, RelayServerAccessor.RelayClientPathLength);
                    currentParameter.Value = accessor._data.RelayClientPath ?? (object) DBNull.Value;
                }

                if (accessor.IsRelayClientSSLModified())
                {
                    cmd.Parameters.Add("@prelayClientSSL", SqlDbType.Bit).Value = accessor._data.RelayClientSSL;
                }

                if (accessor.IsRelayClientHttpPortModified())
                {
                    currentParameter = cmd.Parameters.Add("@prelayClientHttpPort", SqlDbType.Int);
                    currentParameter.Value = accessor._data.RelayClientHttpPort ?? (object) DBNull.Value;
                }

                if (accessor.IsAutoSyncModified())
                {
                    cmd.Parameters.Add("@pautoSync", SqlDbType.Bit).Value = accessor._data.AutoSync;
                }

                cmd.Parameters.Add("@prelayID", SqlDbType.Int).Value = key.RelayID;
                cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp){Direction=ParameterDirection.InputOutput}).Value = accessor._data.Version;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;				
            }
        }

        internal async Task DeleteByIdAsync(int serverId, CancellationToken cancellationToken)
        {   
            using (var cmd = CreateDeleteByIdCommand(serverId))
            {
                await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<IList<RelayServerAccessor>> SelectAllServersAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllServersCommand())
            {
                return await PopulateListAsync<RelayServerAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        internal async Task<(IList<RelayServerAccessor> Relayserver, IList<RelayIPRangeAccessor> relayips)> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectAllCommand())
            {
                return (await PopulateMultipleResultListAsync<RelayServerAccessor,RelayIPRangeAccessor>(cmd, cancellationToken).ConfigureAwait(false)).ToValueTuple();
            }
        }


        private const string DeleteByIdQuery = "[dbo].[RelayServer_DeleteById]";

        private static SqlCommand CreateDeleteByIdCommand(int serverId)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByIdQuery);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@pServerId", SqlDbType.Int).Value = serverId;

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;				
            }
        }

        // Retrieves all relays and relay IP ranges
        private const string SelectAllQuery = "SELECT [relayID], [relayName], [relayConsolePath], [relayClientType], [relayClientPath], " +
            "[relayClientSSL], [relayClientHttpPort], [version], [autoSync] FROM " + TableName + "; "
            + "SELECT [rirID], [rirIPLow], [rirIPHigh], [primaryServerId], [backupServerId], [version] FROM [dbo].[RelayIPRange];";

        
        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateSelectAllServersCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectAllServersQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                throw;
            }
        }

        // Column Names Arrays
        private static readonly string[] _keyNames = new string[] { "relayID" };
        private static readonly string[] _columnNames = new string[] { "relayName", "relayConsolePath", "relayClientType", "relayClientPath", "relayClientSSL",
            "relayClientHttpPort", "version","autoSync" };
    }
}
